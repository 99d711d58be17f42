/*
 * Plays the Sofa scene: trash into the trashbox, cushions onto pillow spots, then bubbles that
 * switch the kid's animation. ClearTrashAndCushions is shared setup. It clears all three trash
 * pieces and then places the given number of cushions, so 0 stops just before the cushion stage.
 * Timed waits keep each tap outside the bubble throttle that the second test checks.
 */
using UnityEngine;
using Xunit;

public class SofaTests : GameTest
{
    void ClearTrashAndCushions(int cushions)
    {
        Commands("scene Sofa", "wait 2.6");
        // Sound channel 1 plays while in Sofa. The first test checks that it stops on leaving.
        Assert.True(SCSound.Single.getChannel(1).isPlaying);
        foreach (string piece in new[] { "strash1", "strash2", "strash3" }) Commands("drag " + piece + " trashbox", "wait 0.6");
        Assert.Equal(0, Find("sofatrash").transform.childCount);
        Commands("wait 2");
        for (int i = 1; i <= cushions; i++)
        {
            // Each pillow sprite is hidden until the cushion is dropped on its spot; that spot's
            // shadow is then hidden.
            Assert.False(Find("pillow" + i).GetComponent<SpriteRenderer>().enabled);
            Commands("drag cushion pillow" + i, "wait 2");
            Assert.True(Find("pillow" + i).GetComponent<SpriteRenderer>().enabled);
            Assert.False(Shown("pillowshadow" + i));
        }
    }

    [Fact]
    public void TrashCushionsAndBubblesFinishTheSofa()
    {
        ClearTrashAndCushions(3);
        Assert.False(Shown("cushion"));
        Commands("wait 2");
        Assert.True(Shown("live_paopao3"));

        // Tapping bubble 2 hides it and plays live_paopao_anim for under 0.6 s. Then
        // kid_lookbook2_anim shows.
        Commands("tap live_paopao2");
        Assert.False(Shown("live_paopao2"));
        Assert.True(Shown("live_paopao_anim"));
        Commands("wait 0.6");
        Assert.False(Shown("live_paopao_anim"));
        Assert.True(Shown("kid_lookbook2_anim"));

        // The waits of 3 and 3.2 s keep each tap outside the throttle. The backbutton tween
        // appears only about 3 s after the last bubble.
        Commands("wait 3", "tap live_paopao1", "wait 3.2", "tap live_paopao3", "wait 1");
        Assert.True(Shown("kid_sleep_anim"));
        Assert.False(Shown("kid_lookbook1_anim"));
        Assert.Null(Find("backbutton").GetComponent<iTween>());
        Commands("wait 3");
        Assert.NotNull(Find("backbutton").GetComponent<iTween>());

        Commands("scene LivingRoom");
        Assert.False(SCSound.Single.getChannel(1).isPlaying);
    }

    [Fact]
    public void BubblesAreThrottledAndTakeTheirStateFromTheirName()
    {
        ClearTrashAndCushions(3);
        // Bubble 1 tapped 1 s after bubble 3 is ignored and stays shown. Bubble 3's sleep
        // animation still appears.
        Commands("wait 2", "tap live_paopao3", "wait 1", "tap live_paopao1");
        Assert.True(Shown("live_paopao1"));
        Commands("wait 0.2");
        Assert.True(Shown("kid_sleep_anim"));
        // Tapped 2 s later, bubble 1 is taken and switches the kid from sleep to lookbook1.
        Commands("wait 2", "tap live_paopao1", "wait 0.6");
        Assert.True(Shown("kid_lookbook1_anim"));
        Assert.False(Shown("kid_sleep_anim"));
    }

    [Fact]
    public void MissedDropsStayWhereDroppedOrReturnToTheirDepth()
    {
        ClearTrashAndCushions(0);
        // A cushion dropped off any spot stays at the drop point at z -1, and no pillow is filled.
        Commands("drag cushion 2,-2");
        Near(new Vector3(2, -2, -1), Find("cushion").transform.position);
        Assert.False(Shown("pillowshadow1"));
        Assert.False(Find("pillow1").GetComponent<SpriteRenderer>().enabled);

        Commands("scene Sofa", "wait 1.6", "drag strash1 0,0");
        // Missed trash keeps the drop's x and y but returns to z 0.5 at unit scale.
        Near(new Vector3(0, 0, 0.5f), Find("strash1").transform.position);
        Assert.Equal(Vector3.one, Find("strash1").transform.localScale);
    }
}
