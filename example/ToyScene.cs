using UnityEngine;

public static partial class Scenes
{
    static void Toy()
    {
        Camera();
        BackButton();
    }
}
