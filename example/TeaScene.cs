/*
 * Builds the Tea scene: each of the eight items becomes a holder prefab carrying a touchable item,
 * and each gets a typed LR_Shadow slot under one shadows parent. An LR_TeaData receives four-frame
 * sprite arrays, two pour prefabs and four prompt prefabs. Items are told apart by their names,
 * which choose both the script and its settings.
 */
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Read as parallel arrays with TeaSlots and TeaTypes: index 4 is juicepot, with its slot at
    /// (1, 1.5) and type 1.
    /// </summary>
    public static readonly string[] TeaItems = { "cup1", "cup2", "pan1", "pan2", "juicepot", "coffeepot", "dessertplate", "cookieplate" };

    static readonly Vector2[] TeaSlots = {
        new Vector2(-4, 1.5f), new Vector2(-2, 1.5f), new Vector2(-4, -1.5f), new Vector2(-2, -1.5f),
        new Vector2(1, 1.5f), new Vector2(3, 1.5f), new Vector2(1, -2), new Vector2(3.5f, -2) };

    /// <summary>
    /// Slot types: cups 2, pans 4, pots 1, plates 3.
    /// </summary>
    static readonly int[] TeaTypes = { 2, 2, 4, 4, 1, 1, 3, 3 };

    static void Tea()
    {
        Camera();
        BackButton();
        GameObject teaObject = Obj("tea");
        teaObject.tag = "game_run";
        LR_DirectTea tea = teaObject.AddComponent<LR_DirectTea>();
        tea.tenMoveObject = new GameObject[TeaItems.Length];
        GameObject shadows = Obj("shadows");
        // The parent gets an LR_Shadow of its own besides the eight slots.
        shadows.AddComponent<LR_Shadow>();
        for (int i = 0; i < TeaItems.Length; i++)
        {
            tea.tenMoveObject[i] = TeaItem(TeaItems[i]);
            GameObject slot = Obj("slot_" + TeaItems[i], shadows, TeaSlots[i].x, TeaSlots[i].y, 0.5f);
            Touchable<LR_Shadow>(slot, 1.2f, 1.2f).type = TeaTypes[i];
        }

        LR_TeaData data = Obj("teadata").AddComponent<LR_TeaData>();
        data.dianxin = Sprites("dessert_eat", 4);
        data.cookie = Sprites("cookie_eat", 4);
        data.guozhi = Sprites("juice", 4);
        data.coffee = Sprites("coffee", 4);
        // Eat types 3 for juice and 4 for coffee, the same numbers LR_PotState.getEatType returns.
        data.pourjuice = Pour<LR_Juice>("pourjuice", 3);
        data.pourcoffee = Pour<LR_EatDrinkObject>("pourcoffee", 4);
        for (int i = 1; i <= 4; i++)
        {
            // Filling01 to Filling04, tagged prompt.
            GameObject prompt = Prefab("Filling0" + i);
            prompt.tag = "prompt";
            Sprite(prompt);
            prompt.AddComponent<LR_Prompt>();
        }
    }

    /// <summary>An item prefab: the holder that slides in, carrying the item.</summary>
    static GameObject TeaItem(string name)
    {
        GameObject holder = Prefab(name + "holder");
        Sprite(holder);
        GameObject item = Obj(name, holder, 0, 0, -0.1f);
        // The prefix and suffix tests don't overlap for these names; whatever matches none of them
        // becomes a plate.
        if (name.StartsWith("cup")) Touchable<LR_Cup>(item, 1, 1);
        else if (name.StartsWith("pan")) Touchable<LR_Pan>(item, 1.2f, 1);
        else if (name.EndsWith("pot"))
            Touchable<LR_Pot>(item, 1, 1).mTYPE = name == "juicepot" ? LR_Pot.TYPE.Juice : LR_Pot.TYPE.Coffee;
        else
        {
            Touchable<LR_Dessert>(item, 1.4f, 1);
            // Any plate other than dessertplate gets cookie pieces.
            string kind = name == "dessertplate" ? "dessert" : "cookie";
            for (int i = 1; i <= 2; i++)
            {
                // The two pieces sit at x -0.25 and 0.25 on the plate.
                GameObject piece = Obj(kind + i, item, i * 0.5f - 0.75f, 0.1f, -0.1f);
                piece.tag = kind;
                Touchable<LR_Cookie>(piece, 0.45f, 0.45f).mEatType = kind == "dessert" ? 1 : 2;
                // With the collider off, SCTouchBase2D won't pick the piece until its collider is
                // enabled again.
                piece.GetComponent<Collider2D>().enabled = false;
            }
        }
        return holder;
    }

    static GameObject Pour<T>(string name, int eatType) where T : LR_EatObject, new()
    {
        GameObject pour = Prefab(name);
        // Both pour prefabs name their drink juice00.
        GameObject drink = Obj("juice00", pour);
        Sprite(drink);
        drink.AddComponent<T>().mEatType = eatType;
        pour.AddComponent<LR_JuiceAnim>().jucie = drink;
        return pour;
    }
}
