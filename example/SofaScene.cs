using UnityEngine;

public static partial class Scenes
{
    static void Sofa()
    {
        Camera();
        BackButton();
    }
}
