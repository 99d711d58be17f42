/*
 * Builds the Room scene: a camera, a back button, and an LR_DirectRoom whose fields are wired to
 * objects made here. Each object is given its sprite, box collider and LR_ script through the
 * helpers in Scenes. The handbox prefab carries a bin with a collider, and several pieces sit on
 * holders at (10, 0, -1). Where two touchables overlap, their z values decide which is picked
 * first, since SCTouchBase2D takes the one with the smallest z.
 */
using UnityEngine;

public static partial class Scenes
{
    static void Room()
    {
        Camera();
        BackButton();
        GameObject roomObject = Obj("room");
        LR_DirectRoom room = roomObject.AddComponent<LR_DirectRoom>();
        room.handbox = Prefab("handbox");
        // Set on the prefab itself, so copies made from it start at x 10.
        room.handbox.transform.position = new Vector3(10, 0, 0);
        Sprite(room.handbox);
        LR_RTrashBox holder = room.handbox.AddComponent<LR_RTrashBox>();
        // Local z -0.5 puts the bin nearer the camera than the handbox, so it wins touches where
        // they overlap.
        holder.box = Obj("bin", room.handbox, 0, 0, -0.5f);
        Sprite(holder.box);
        Box(holder.box, 1.6f, 1.6f);
        holder.box.AddComponent<LR_RBox>();

        GameObject trash = Obj("trash");
        // trash1 to trash3 at x -2, 1 and 4, y -3.5, each with a 0.8 box.
        for (int i = 1; i <= 3; i++) Touchable<LR_RTrash>(Obj("trash" + i, trash, -5 + 3 * i, -3.5f), 0.8f, 0.8f);

        room.tvshow = Touchable<LR_TV>(Obj("tv", null, -4.5f, 2.5f), 2, 1.5f);
        room.tvshow.tag = "tvbutton";
        room.tvshow.on = new Sprite("tv_on");
        // A child 0.1 nearer the camera than the tv; its frames tvshow0 to tvshow2 come from
        // Sprites.
        room.tvshow.show = Obj("tvshow", room.tvshow.gameObject, 0, 0, -0.1f).AddComponent<LR_TVShow>();
        Sprite(room.tvshow.show.gameObject);
        room.tvshow.show.show = Sprites("tvshow", 3);
        // The lamp uses the same LR_TV script, but no show is assigned to it here.
        room.drawershow = Touchable<LR_TV>(Obj("lamp", null, 4, 2.8f), 1, 1.5f);
        room.drawershow.on = new Sprite("lamp_on");

        GameObject wuzi = Obj("wuzi", null, -1, 0.5f, 0.5f);
        Sprite(wuzi);
        GameObject fogmap = Obj("fogmap", wuzi, 0, 0, -0.1f);
        fogmap.AddComponent<MeshFilter>();
        fogmap.AddComponent<MeshRenderer>();
        FogMapScript fog = fogmap.AddComponent<FogMapScript>();
        // A blank 500 by 300 texture for the fog script.
        fog.text = new Texture2D(500, 300);
        fog.maskPoint = Obj("maskpoint", fogmap).transform;
        wuzi.AddComponent<LR_Wuzi>().drawScript = fog;

        GameObject swabholder = Obj("swabholder", null, 10, 0, -1);
        LR_Swab swab = Touchable<LR_Swab>(Obj("swab", swabholder), 1, 1);
        swab.swabRender = Sprite(Obj("sponge", swab.gameObject, 0, 0, -0.1f), "swab0");
        swab.swabSprite = Sprites("swab", 4);
        room.swabScriptObject = swab;

        GameObject blanketholder = Obj("blanketholder", null, 10, 0, -1);
        blanketholder.AddComponent<LR_Blanket>();
        GameObject blanket = Obj("blanket", blanketholder);
        Box(blanket, 2, 1.5f);
        blanket.AddComponent<LR_BlanketSub>();
        Sprite(Obj("blanketsprite", blanket));
        // At z 0.2, behind objects at z 0, with the same 2 by 1.5 box as the blanket.
        GameObject shadow = Obj("blanketshadow", null, 0, -2.5f, 0.2f);
        Sprite(shadow);
        Box(shadow, 2, 1.5f);
        shadow.AddComponent<LR_BlanketShadow>();

        Touchable<LR_RoomYazi>(Obj("yazi", null, -6, -1), 1, 1);
        Touchable<LR_Muma>(Obj("muma", null, 5.5f, -1), 1.5f, 1.5f);
        GameObject walls = Obj("walls");
        LR_RigidbodyHit hit = walls.AddComponent<LR_RigidbodyHit>();
        // Both walls are left at the parent's origin.
        hit.left = Obj("wallleft", walls);
        hit.right = Obj("wallright", walls);
    }
}
