/*
 * Plays the Room cleaning stages in order and checks each object's sprites, positions, colliders
 * and sounds. The stages are trash into the bin, the light switches, wiping the fog with the swab,
 * and the blanket. ClearTrash is the shared setup for the later stages. The fog test builds a
 * FogMapScript by hand and steps the engine itself, so it can count filled cells and watch the
 * brush texture's lifetime.
 */
using UnityEngine;
using Xunit;

public class RoomTests : GameTest
{
    /// <summary>
    /// Sweeps the swab across five rows from x -3.45 to 1.45, rising from y -0.65 to 1.95 in steps
    /// of about 0.7, so the whole wiping area is crossed row by row.
    /// </summary>
    const string Zigzag = "drag swab -3.45,-0.65 1.45,-0.65 1.45,0.05 -3.45,0.05 -3.45,0.75 1.45,0.75 1.45,1.45 -3.45,1.45 -3.45,1.95 1.45,1.95";

    void ClearTrash()
    {
        Commands("scene Room", "wait 3.1");
        // The bin must still sit under "room" before any drag. Each piece gets 0.6 s to land
        // before the next one is dragged.
        Assert.Equal("room", Find("bin").transform.parent.name);
        foreach (string piece in new[] { "trash1", "trash2", "trash3" }) Commands("drag " + piece + " bin", "wait 0.6");
    }

    [Fact]
    public void TrashSwitchesWipingAndBlanketFinishTheRoom()
    {
        ClearTrash();
        Assert.Equal(0, Find("trash").transform.childCount);
        Assert.True(LR_DirectRoom.Single.IsCompleteTrash());
        Commands("wait 2");
        Assert.False(Shown("bin"));

        // Once the trash stage is done, these taps leave the tv sprite, tvshow and sound channel 2
        // untouched. Two seconds later the swab has moved in to x 6.8 and the fog map is visible.
        Commands("tap tv", "tap lamp");
        Assert.Equal("tv", Get<SpriteRenderer>("tv").sprite.name);
        Assert.False(Get<SpriteRenderer>("tvshow").enabled);
        Assert.False(SCSound.Single.getChannel(2).isPlaying);
        Commands("wait 2");
        Assert.Equal(6.8f, Find("swab").transform.position.x, 2);
        Assert.False(Get<SpriteRenderer>("wuzi").enabled);
        Assert.True(Get<Renderer>("fogmap").enabled);

        Commands(Zigzag);
        // The sponge sprite leaving "swab0" shows the wipe was registered. After 1.5 s the dirt
        // and swab are gone, and after 2.5 s more the blanket has arrived at x 7.5.
        Assert.NotEqual("swab0", Get<SpriteRenderer>("sponge").sprite.name);
        Commands("wait 1.5");
        Assert.False(Shown("wuzi"));
        Assert.False(Shown("swab"));
        Commands("wait 2.5");
        Assert.Equal(7.5f, Find("blanket").transform.position.x, 2);

        Commands("drag blanket blanketshadow", "wait 0.6");
        Assert.False(Shown("blanket"));
        Near(new Vector3(0, -2.5f, -1), Find("blanketsprite").transform.position);
        Commands("wait 4.1");
        Assert.True(Find("backbutton").GetComponent<iTween>() != null);
    }

    [Fact]
    public void MissedDropsReturnOrStayOnScreen()
    {
        // Trash dropped on empty floor at 0,0 ends back at -2,-3.5 at unit scale.
        Commands("scene Room", "wait 2.5", "drag trash1 0,0", "wait 0.5");
        Near(new Vector3(-2, -3.5f), Find("trash1").transform.position);
        Assert.Equal(Vector3.one, Find("trash1").transform.localScale);

        // CompleteCleanMode is sent directly to reach the blanket stage without the earlier steps.
        // A drop at 9,6 leaves the blanket at 7,4.5,-1, not at the drop point.
        Commands("send room CompleteCleanMode", "wait 3", "drag blanket 9,6");
        Near(new Vector3(7, 4.5f, -1), Find("blanket").transform.position);
    }

    [Fact]
    public void SwitchesLockOffOnlyAfterTheTrashStage()
    {
        // Before the trash stage, two taps end with the lamp on and still tappable. After
        // ClearTrash, the same two taps end with it off and its collider disabled.
        Commands("scene Room", "wait 0.1", "tap lamp", "tap lamp");
        Assert.Equal("lamp_on", Get<SpriteRenderer>("lamp").sprite.name);
        Assert.True(Get<Collider2D>("lamp").enabled);

        ClearTrash();
        Commands("tap lamp", "tap lamp");
        Assert.Equal("lamp", Get<SpriteRenderer>("lamp").sprite.name);
        Assert.False(Get<Collider2D>("lamp").enabled);
    }

    [Fact]
    public void DuckPulsesOnceAndHorseIgnoresASecondTapWithinThreeSeconds()
    {
        Commands("scene Room", "wait 3.1", "tap yazi", "wait 0.3");
        Assert.True(Find("yazi").transform.localScale.x > 1.2f);
        Commands("wait 1");
        Assert.Equal(Vector3.one, Find("yazi").transform.localScale);

        // The second tap comes 1 s after the first. The angle is sampled at 2 s and 2.5 s after
        // it, and it must not change between them.
        Commands("tap muma", "wait 1");
        Assert.NotEqual(0f, Find("muma").transform.localEulerAngles.z);
        Commands("tap muma", "wait 2");
        float angle = Find("muma").transform.localEulerAngles.z;
        Commands("wait 0.5");
        Assert.Equal(angle, Find("muma").transform.localEulerAngles.z);
    }

    [Fact]
    public void FogMapCountsCellsInsideTheTextureOncePerSecond()
    {
        // The fog map is built from a 500 by 300 texture. A single clear cell at -2.4,-1.4 must
        // mark exactly the first entry of GetFillRect after one step.
        GameObject fogmap = Scenes.Obj("fogmap");
        fogmap.AddComponent<MeshRenderer>();
        FogMapScript fog = fogmap.AddComponent<FogMapScript>();
        fog.text = new Texture2D(500, 300);
        fog.maskPoint = Scenes.Obj("maskpoint", fogmap).transform;
        fog.clearPoint = Scenes.Obj("clear", fogmap).transform;
        Scenes.Obj("clearcell", fog.clearPoint.gameObject, -2.4f, -1.4f);
        Engine.Step();
        Assert.True(fog.GetFillRect()[0]);
        Assert.Single(System.Array.FindAll(fog.GetFillRect(), c => c));

        // Neither of these points may add a filled cell.
        fog.updateDrawPoint(new Vector3(3, 0));
        fog.updateDrawPoint(new Vector3(0, 2));
        Assert.Single(System.Array.FindAll(fog.GetFillRect(), c => c));

        // Steps of 0.7 visit x from -2.45 to 2.45 (8 columns) and y from -1.45 to 1.35 (5 rows),
        // so 40 draw points cover the area.
        for (float x = -2.45f; x < 2.5f; x += 0.7f)
            for (float y = -1.45f; y < 1.5f; y += 0.7f) fog.updateDrawPoint(new Vector3(x, y));
        // Retention stays 0 right after drawing and reads 1 only after 30 more engine steps.
        Assert.Equal(0, fog.Retention());
        for (int i = 0; i < 30; i++) Engine.Step();
        Assert.Equal(1, fog.Retention());

        // The private brushTexture is read by reflection before the object is destroyed.
        // Object.Destroy only takes effect after the current frame, hence two steps before Unity's
        // null comparison holds.
        Texture2D brush = (Texture2D)typeof(FogMapScript).GetField("brushTexture", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(fog);
        Object.Destroy(fogmap);
        Engine.Step();
        Engine.Step();
        Assert.True(brush == null);
    }

    [Fact]
    public void BackButtonLoadsTheLivingRoomUnlessTheMaskShows()
    {
        // No mask is shown here, so the back tap must leave Room and show UIRoot.
        Commands("scene Room", "wait 0.1", "tap backbutton", "wait 0.1");
        Assert.True(Shown("UIRoot"));
        Assert.False(Shown("room"));
    }
}
