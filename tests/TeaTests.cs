/*
 * Plays the tea party: place cups and pans on their slots, pour a drink into each cup, fill the
 * pans from the plates, then eat until the game completes. The helpers read the scene to choose
 * moves. PromptOf reads what a cup or pan asks for from its prompt child's name. OnPlate finds a
 * matching piece on a plate. Pour and FillPan act on those answers. Tea.getEnumEatState goes from
 * 1 after placing to 4 once both pans are filled. The tests check each step against it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TeaTests : GameTest
{
    static readonly string[] Cups = { "cup1", "cup2" }, Pans = { "pan1", "pan2" };

    LR_DirectTea Tea { get { return LR_DirectTea.Single; } }

    /// <summary>Places each item, in the random order they come, on its own slot.</summary>
    void PlaceAll()
    {
        Commands("scene Tea", "wait 3");
        HashSet<string> placed = new HashSet<string>();
        // The loop runs once per item. Each pass picks the first item that is shown but not yet
        // placed.
        foreach (string unused in Scenes.TeaItems)
        {
            string item = Array.Find(Scenes.TeaItems, i => !placed.Contains(i) && Shown(i));
            Vector3 slot = Find("slot_" + item).transform.position;
            Commands("drag " + item + " slot_" + item, "wait 2");
            Assert.False(Shown("slot_" + item));
            // A placed item keeps its slot's x and y at depth 0.
            Near(new Vector3(slot.x, slot.y, 0), Find(item).transform.position);
            placed.Add(item);
        }
        Commands("wait 2.2");
    }

    /// <summary>The eat type the filler's prompt asks for, 0 when it has none.</summary>
    static int PromptOf(string filler)
    {
        Transform t = Find(filler).transform;
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).name.StartsWith("Filling0")) return t.GetChild(i).name[8] - '0';
        return 0;
    }

    static string OnPlate(int eatType)
    {
        // Eat type 1 asks for a dessert; any other value asks for a cookie.
        string kind = eatType == 1 ? "dessert" : "cookie";
        foreach (string piece in new[] { kind + "1", kind + "2" })
            if (Shown(piece) && Find(piece).transform.parent.name.EndsWith("plate")) return piece;
        return null;
    }

    void Pour(string cup)
    {
        // Prompt 3 asks for juice from juicepot; any other prompt is poured from coffeepot.
        Commands("drag " + (PromptOf(cup) == 3 ? "juicepot" : "coffeepot") + " " + cup, "wait 1.5");
    }

    void FillPan(string pan)
    {
        Commands("drag " + OnPlate(PromptOf(pan)) + " " + pan, "wait 0.2");
    }

    [Fact]
    public void PlacePourServeAndEatFinishTheTea()
    {
        PlaceAll();
        Assert.Equal(1, Tea.getEnumEatState());
        // Cups only ask for drinks, so their prompts are 3 or 4.
        Assert.All(Cups, c => Assert.InRange(PromptOf(c), 3, 4));
        Pour("cup1");
        Assert.Equal(1, Tea.getEnumEatState());
        Pour("cup2");
        Assert.True(Shown("juice00"));
        Assert.InRange(Tea.getEnumEatState(), 2, 3);
        Commands("wait 3");
        Assert.Equal(3, Tea.getEnumEatState());
        FillPan("pan1");
        Assert.Equal(3, Tea.getEnumEatState());
        FillPan("pan2");
        Assert.Equal(4, Tea.getEnumEatState());

        // At most 8 rounds. A pan with a prompt is filled; otherwise it is tapped 5 times to eat.
        // 3.1 s then passes before the next prompts.
        for (int round = 0; round < 8 && !Tea.IsGameComplete(); round++)
        {
            foreach (string pan in Pans)
            {
                if (PromptOf(pan) > 0) FillPan(pan);
                else for (int i = 0; i < 5; i++) Commands("tap " + pan);
            }
            if (!Tea.IsGameComplete()) Commands("wait 3.1");
        }
        Assert.True(Tea.IsGameComplete());
        Assert.Empty(GameObject.FindGameObjectsWithTag("prompt"));
        Assert.Null(Find("backbutton").GetComponent<iTween>());
        Commands("wait 2");
        Assert.NotNull(Find("backbutton").GetComponent<iTween>());
    }

    [Fact]
    public void WrongSlotsPotsAndPiecesAreRefused()
    {
        Commands("scene Tea", "wait 3");
        string first = Array.Find(Scenes.TeaItems, Shown);
        // The first shown item is dropped on a slot of the other kind. It must be refused, and
        // that slot stays shown with its sprite off.
        string other = first.StartsWith("cup") ? "slot_pan1" : "slot_cup1";
        Commands("drag " + first + " " + other, "wait 1");
        Assert.True(Shown(other));
        Assert.False(Find(other).GetComponent<SpriteRenderer>().enabled);
        Near((Vector2)Find(other).transform.position, (Vector2)Find(first).transform.position);

        PlaceAll();
        // The pot that does not match cup1's prompt. It must return to its rest position and leave
        // cup1's single child alone.
        string wrongPot = PromptOf("cup1") == 3 ? "coffeepot" : "juicepot";
        Vector3 rest = Find(wrongPot).transform.position;
        Commands("drag " + wrongPot + " cup1", "wait 1");
        Assert.Equal(1, Find("cup1").transform.childCount);
        Near(rest, Find(wrongPot).transform.position);

        Pour("cup1");
        Pour("cup2");
        Commands("wait 3");
        Assert.Equal(3, Tea.getEnumEatState());
        // 3 minus the prompt swaps types 1 and 2, so a pan asking for dessert is offered a cookie.
        string wrongPiece = OnPlate(3 - PromptOf("pan1"));
        Vector3 onPlate = Find(wrongPiece).transform.position;
        Commands("drag " + wrongPiece + " pan1", "wait 0.5");
        Near(onPlate, Find(wrongPiece).transform.position);
        Assert.True(PromptOf("pan1") > 0);
    }

    [Fact]
    public void DrinksAreEatenOnlyInStageFourAndPromptsOfferOnlyWhatIsLeft()
    {
        PlaceAll();
        Pour("cup1");
        Pour("cup2");
        Commands("wait 3");
        Transform cup = Find("cup1").transform, drink = null;
        for (int i = 0; i < cup.childCount; i++)
            if (cup.GetChild(i).name == "juice00") drink = cup.GetChild(i);
        Vector3 full = drink.localScale;
        // In stage 3 a tap does not shrink the drink.
        Commands("tap cup1");
        Assert.Equal(full, drink.localScale);

        FillPan("pan1");
        FillPan("pan2");
        // In stage 4, four taps shrink the drink and a fifth removes it.
        for (int i = 0; i < 4; i++) Commands("tap cup1");
        Assert.True(drink.localScale.x < full.x);
        Commands("tap cup1", "wait 0.1");
        Assert.True(drink == null);

        // With both desserts gone, only type 2 is left, so every random pick must be 2.
        foreach (string piece in new[] { "dessert1", "dessert2" }) UnityEngine.Object.Destroy(Find(piece));
        Commands("wait 0.1");
        LR_Pan pan = Find("pan1").GetComponent<LR_Pan>();
        for (int i = 0; i < 10; i++) Assert.Equal(2, pan.getRandomEatObjectType());
    }
}
