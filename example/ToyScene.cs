/*
 * Builds the Toy scene: four toys in a hidden group, four typed slots under one shadow parent, and
 * a cabinet with two doors, each linked to two slots and to the other door. Toy i and slot i share
 * the type i.
 */
using UnityEngine;

public static partial class Scenes
{
    const int Toys = 4;

    static void Toy()
    {
        Camera();
        BackButton();
        LR_DirectToy director = Obj("toydirector").AddComponent<LR_DirectToy>();
        director.toy = Obj("toys");
        director.toy.SetActive(false);
        GameObject shadow = Obj("toyshadow");
        LR_ToyShadowSub[] slots = new LR_ToyShadowSub[Toys];
        for (int i = 0; i < Toys; i++)
        {
            // Toys 0 to 3 at x -5, -3, 5 and 7, all at y -3.5.
            GameObject toy = Obj("toy" + i, director.toy, i < 2 ? -5 + 2 * i : 1 + 2 * i, -3.5f);
            toy.AddComponent<Rigidbody2D>();
            Touchable<LR_Toy>(toy, 0.7f, 0.7f).type = i;
            // Slots 0 to 3 at y -1.4, -0.4, 0.4 and 1.4, all at x -0.6.
            slots[i] = Obj("toyslot" + i, shadow, -0.6f, i % 2 == 0 ? -1.4f + 1.8f * (i / 2) : -0.4f + 1.8f * (i / 2), 0.2f).AddComponent<LR_ToyShadowSub>();
            Box(slots[i].gameObject, 0.7f, 0.7f);
            slots[i].type = i;
        }
        // Added after the slots are made.
        shadow.AddComponent<LR_ToyShadow>();

        GameObject cabinet = Obj("cabinet");
        // The bottom door covers slots 0 and 1, the top door slots 2 and 3.
        LR_Door bottom = Door(cabinet, "door_bottom", -0.9f, slots[0], slots[1]);
        LR_Door top = Door(cabinet, "door_top", 0.9f, slots[2], slots[3]);
        top.isTopDoor = true;
        top.other = bottom;
        bottom.other = top;

        GameObject hit = Obj("toyhit");
        LR_ToyHit walls = hit.AddComponent<LR_ToyHit>();
        walls.left = Obj("toyhitleft", hit);
        walls.right = Obj("toyhitright", hit);
        Sprite(Prefab("toy_shadow_12"));
    }

    static LR_Door Door(GameObject cabinet, string name, float y, LR_ToyShadowSub block1, LR_ToyShadowSub block2)
    {
        GameObject go = Obj(name, cabinet, -0.6f, y, -0.5f);
        LR_Door door = Touchable<LR_Door>(go, 1.2f, 1.8f);
        // The door's path runs from x -0.6 to 0.7 at z 0, while the object itself starts at z
        // -0.5.
        door.src = new Vector3(-0.6f, y, 0);
        door.des = new Vector3(0.7f, y, 0);
        door.block1 = block1;
        door.block2 = block2;
        return door;
    }
}
