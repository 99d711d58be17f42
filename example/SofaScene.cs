/*
 * Builds the Sofa scene: an LR_DirectSofa with three sets of pillow objects, a hidden group of
 * trash pieces, a trash box, bubble and animation prefabs, and the two sofa sides. Each cushion is
 * kept in three arrays of the same length, indexed alike.
 */
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The length of pillow, pillowshadow and pillowpass.
    /// </summary>
    const int Cushions = 3;

    static void Sofa()
    {
        Camera();
        BackButton();
        LR_DirectSofa sofa = Obj("sofa").AddComponent<LR_DirectSofa>();
        sofa.mTrash = Obj("sofatrash");
        // Inactive, so its pieces stay hidden until something activates the group.
        sofa.mTrash.SetActive(false);
        for (int i = 1; i <= 3; i++)
        {
            // strash1 to strash3 at x -3, -1 and 1, at z 0.5, behind objects at z 0.
            GameObject piece = Obj("strash" + i, sofa.mTrash, -5 + 2 * i, -3.5f, 0.5f);
            piece.AddComponent<Rigidbody2D>();
            Touchable<LR_Trash>(piece, 0.8f, 0.8f);
        }
        GameObject trashbox = Obj("trashbox", null, -6.5f, -2);
        Sprite(trashbox);
        Box(trashbox, 1.5f, 1.5f);
        trashbox.AddComponent<LR_TrashBox>();

        sofa.pillow = new GameObject[Cushions];
        sofa.pillowshadow = new GameObject[Cushions];
        sofa.pillowpass = new GameObject[Cushions];
        for (int i = 0; i < Cushions; i++)
        {
            string n = (i + 1).ToString();
            // Pillow and shadow i share a position: x -3, -0.8 and 1.4.
            sofa.pillow[i] = Obj("pillow" + n, null, -3 + 2.2f * i, 0.5f);
            // The pillow starts with its renderer off and its object inactive, though its collider
            // is already there.
            Sprite(sofa.pillow[i]).enabled = false;
            Box(sofa.pillow[i], 1.6f, 1.2f);
            sofa.pillow[i].SetActive(false);
            sofa.pillowshadow[i] = Obj("pillowshadow" + n, null, -3 + 2.2f * i, 0.5f, 0.1f);
            Sprite(sofa.pillowshadow[i]);
            sofa.pillowshadow[i].SetActive(false);
            // Prefabs cushionholder1 to cushionholder3, each with a touchable cushion 0.1 nearer
            // the camera.
            sofa.pillowpass[i] = Prefab("cushionholder" + n);
            Sprite(sofa.pillowpass[i]);
            Touchable<LR_Cushion>(Obj("cushion", sofa.pillowpass[i], 0, 0, -0.1f), 1, 1);
        }

        sofa.man_state = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            sofa.man_state[i] = Prefab("live_paopao" + (i + 1));
            Sprite(sofa.man_state[i]);
            // Round colliders with radius 0.6 rather than boxes.
            sofa.man_state[i].AddComponent<CircleCollider2D>().radius = 0.6f;
            sofa.man_state[i].AddComponent<LR_PaoPaoMan>();
        }
        GameObject burst = Prefab("live_paopao_anim");
        Sprite(burst);
        burst.AddComponent<LR_PaoPaoAnim>();
        // AnimationEndEvent length is set to 0.5.
        burst.AddComponent<AnimationEndEvent>().length = 0.5f;
        foreach (string kid in new[] { "kid_lookbook1_anim", "kid_lookbook2_anim", "kid_sleep_anim" }) Sprite(Prefab(kid));

        GameObject sofabox = Obj("sofabox");
        LR_SofaBox box = sofabox.AddComponent<LR_SofaBox>();
        box.Left = Obj("sofaleft", sofabox);
        box.Right = Obj("sofaright", sofabox);
    }
}
