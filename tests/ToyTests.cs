/*
 * Plays the toy cabinet: two doors that open on tap and toys that go into type-matched slots. Open
 * treats a door as open when its x is positive. LR_Door.IsUnblocked tells which slots a door
 * leaves free; the tests show slots 0 and 1 belong to the bottom door and 2 and 3 to the top.
 * Filling all four slots ends with effects and the back button tween.
 */
using UnityEngine;
using Xunit;

public class ToyTests : GameTest
{
    static bool Open(string door)
    {
        return Find(door).transform.position.x > 0;
    }

    [Fact]
    public void DoorsAndToysFillTheCabinet()
    {
        Commands("scene Toy", "wait 1.9");
        Assert.False(Shown("toy0"));
        // toy0 appears only after about 2.1 s. Dropped while its door is shut, it stays at
        // -0.6,-1.4,-1 at unit scale.
        Commands("wait 0.2", "drag toy0 toyslot0");
        Assert.Equal(Vector3.one, Find("toy0").transform.localScale);
        Near(new Vector3(-0.6f, -1.4f, -1), Find("toy0").transform.position);

        Commands("tap door_bottom", "tap door_bottom", "wait 0.6");
        Assert.True(Open("door_bottom"));
        // With the door open, toy0 settles at depth 0.1. It also takes toy_shadow_12 as a child
        // and shows the star effect.
        Commands("drag toy0 toyslot0", "drag toy1 toyslot1", "wait 0.6");
        Near(new Vector3(-0.6f, -1.4f, 0.1f), Find("toy0").transform.position);
        Assert.Equal("toy0", Find("toy_shadow_12").transform.parent.name);
        Assert.True(Shown("star_effect"));

        // Tapping the top door while the bottom is open closes the bottom one and leaves the top
        // shut. Only a second tap opens it.
        Commands("tap door_top", "wait 0.6");
        Assert.False(Open("door_bottom"));
        Assert.False(Open("door_top"));
        Commands("tap door_top", "wait 0.6");
        Assert.True(Open("door_top"));
        Commands("drag toy2 toyslot2", "drag toy3 toyslot3", "wait 1.1");
        Assert.True(Shown("screen_effect"));
        Commands("wait 1");
        Assert.NotNull(Find("backbutton").GetComponent<iTween>());

        // After all toys are in, the top door still opens and closes, but the bottom door's
        // collider is off.
        Assert.True(Find("door_top").GetComponent<Collider2D>().enabled);
        Commands("tap door_top", "wait 0.6", "tap door_top", "wait 0.6");
        Assert.False(Open("door_top"));
        Assert.False(Find("door_bottom").GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void DoorsBlockTheirSlotsAndTheTopDoorHandsItsTouchToAnOpenPartner()
    {
        Commands("scene Toy", "wait 2.1");
        Assert.False(LR_Door.IsUnblocked(0));
        Assert.False(LR_Door.IsUnblocked(3));
        Commands("tap door_bottom", "wait 0.6");
        Assert.True(LR_Door.IsUnblocked(0));
        Assert.True(LR_Door.IsUnblocked(1));
        Assert.False(LR_Door.IsUnblocked(2));

        // The top door's tap goes to the open bottom door, which closes, and slot 0 is blocked
        // again.
        Commands("tap door_top", "wait 0.6");
        Assert.False(Open("door_top"));
        Assert.False(Open("door_bottom"));
        Assert.False(LR_Door.IsUnblocked(0));
    }

    [Fact]
    public void ToyOnASlotOfAnotherTypeIsRefused()
    {
        Commands("scene Toy", "wait 2.1", "tap door_bottom", "wait 0.6", "drag toy1 toyslot0", "wait 0.6");
        Near(new Vector3(-0.6f, -1.4f, -1), Find("toy1").transform.position);
        Assert.True(Find("toy1").GetComponent<Collider2D>().enabled);
        // toyslot0 is type 0, so toy1 is refused and keeps its collider.
        Assert.Equal(0, Find("toyslot0").GetComponent<LR_ToyShadowSub>().type);
    }
}
