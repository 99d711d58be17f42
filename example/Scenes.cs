/*
 * Holds the scene builders that Engine.scenes maps names to, plus small helpers that each add one
 * piece: an object with a parent and local position, a prefab that is also stored in
 * Engine.resources, a sprite renderer, a box collider, or all three with a script. Register must
 * run before any scene loads. It also stores the sound clips and the effect prefabs shared by
 * every scene. Builders run again each time their scene loads, so prefabs made inside a builder
 * are made again and replace the older entries under the same names.
 */
using UnityEngine;

/// <summary>
/// Builds what each scene would hold in Unity: the objects, their components and prefabs. Blank
/// placeholder sprites and clips stand for the missing art and sound.
/// </summary>
public static partial class Scenes
{
    public static void Register()
    {
        // Load and Application.LoadLevel look the scene up by these exact names.
        Engine.scenes["Loading"] = Loading;
        Engine.scenes["LivingRoom"] = LivingRoom;
        Engine.scenes["Room"] = Room;
        Engine.scenes["Sofa"] = Sofa;
        Engine.scenes["Tea"] = Tea;
        Engine.scenes["Toy"] = Toy;
        // Clips sound14 to sound62, 49 in all, stored under the names LR_Sound plays.
        for (int i = 14; i <= 62; i++) Engine.resources["sound" + i] = new AudioClip("sound" + i);
        // Made once here rather than in a scene builder, because OtherEffect outlives scene loads
        // and may show these effects in any scene.
        Effect("screen_effect");
        Effect("star_effect");
    }

    static void Effect(string name)
    {
        GameObject effect = Prefab(name);
        Sprite(effect);
    }

    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        // The parent is set first, so x, y and z are local to it; with no parent they are world
        // coordinates.
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>A prefab registered for Resources.Load under its name.</summary>
    public static GameObject Prefab(string name)
    {
        GameObject go = new GameObject(name);
        Engine.MakePrefab(go);
        // The dictionary indexer replaces any earlier entry, so a second prefab with the same name
        // takes its place.
        Engine.resources[name] = go;
        return go;
    }

    public static SpriteRenderer Sprite(GameObject go, string sprite = null)
    {
        SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
        // With no sprite name given, the object's own name is used.
        renderer.sprite = new Sprite(sprite ?? go.name);
        return renderer;
    }

    public static Sprite[] Sprites(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        // Names run from name0 to name(count-1): Sprites("swab", 4) gives swab0 to swab3.
        for (int i = 0; i < count; i++) sprites[i] = new Sprite(name + i);
        return sprites;
    }

    public static BoxCollider2D Box(GameObject go, float width, float height)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        return box;
    }

    /// <summary>A touchable sprite with a box collider.</summary>
    public static T Touchable<T>(GameObject go, float width, float height) where T : Component, new()
    {
        // The script is added last, so when it is added the sprite renderer and collider are
        // already on the object.
        Sprite(go);
        Box(go, width, height);
        return go.AddComponent<T>();
    }

    static void Camera()
    {
        // At z -10, in front of everything built here; orthographicSize 5 gives a view 10 units
        // tall, and the MainCamera tag is what Camera.main finds.
        GameObject cam = Obj("Main Camera", null, 0, 0, -10);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>().orthographicSize = 5;
    }

    static void BackButton()
    {
        // At z -3, nearer the camera than most objects, so it wins overlapping touches.
        GameObject back = Obj("backbutton", null, -6.5f, 4, -3);
        back.tag = "backbutton";
        Touchable<LR_BackButton>(back, 1, 1);
    }

    static void Loading()
    {
        Camera();
        Obj("Loading").AddComponent<LoadingScript>();
    }

    static void LivingRoom()
    {
        Camera();
        GameObject ui = Obj("UIRoot", null, 0, 0, -5);
        HG_NGUIScript ngui = ui.AddComponent<HG_NGUIScript>();
        Sprite(Obj("SpriteMask", ui));
        GameObject pay = Obj("PanelPay", ui);
        ngui.uIprice = Obj("Price", pay).AddComponent<UILabel>();
        foreach (string panel in new[] { "PanelGetFailed", "PanelPayFailed", "PanelNet" }) Obj(panel, ui);
        GameObject uilock = Obj("UILock");
        LR_UILock locker = uilock.AddComponent<LR_UILock>();
        locker.unLock = Obj("unlocked", uilock);
        // The unlocked group starts inactive and the locked group is shown.
        locker.unLock.SetActive(false);
        locker.uiLock = Obj("locked", uilock);
        // The lock button sits inside the locked group, at local (0, -2, -1).
        Touchable<LR_UILockButton>(Obj("lock", locker.uiLock, 0, -2, -1), 1.5f, 1.5f);
    }
}
