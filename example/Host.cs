/*
 * Drives the game from a script of text commands. The constructor registers the scene builders,
 * Start loads "Loading", and Run parses one line into a command that loads a scene, advances
 * frames, fakes a touch, or changes the network, store-price or trace settings. A touch is one
 * Engine.SetMouse followed by one Engine.Step, so each press, move and release reaches the scripts
 * in a frame of its own. Object lookups match by name, also accepting the "(Clone)" suffix that
 * Instantiate adds. Bad arguments are reported on the console and the run goes on.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Does what Unity's player does for the scripts: loads the scenes built in Scenes, runs the frame
/// loop and delivers touches, one command a line.
/// </summary>
public class Host
{
    /// <summary>
    /// Longest world-space gap between two move samples in a drag: a 1-unit segment is cut into
    /// ceil(1 / 0.2) = 5 steps.
    /// </summary>
    const float DragStep = 0.2f;

    public Host()
    {
        // Must come before any Load, which rejects names missing from Engine.scenes.
        Scenes.Register();
    }

    public void Start()
    {
        Load("Loading");
    }

    public void Run(string line)
    {
        line = line.Trim();
        // Blank lines and lines starting with # do nothing, so scripts can carry comment lines.
        if (line.Length == 0 || line.StartsWith("#")) return;
        // A null separator splits on any whitespace and RemoveEmptyEntries drops runs of spaces;
        // words[0] always exists because the trimmed line is not empty here.
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // The rest of the line after the command word, so "scene Room" gives "Room", and a name
        // with inner spaces stays whole.
        string arg = line.Substring(words[0].Length).Trim();
        // Only argument, format and index errors are caught, for example "send tv" with no method
        // name or "wait x"; any other exception from a script leaves Run.
        try
        {
            switch (words[0])
            {
                case "scene": Load(arg); break;
                // Invariant culture, so the decimal separator is always a dot.
                case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
                case "tap": Tap(Named(arg)); break;
                case "drag": Drag(words); break;
                case "send": Named(words[1]).SendMessage(words[2]); break;
                case "net": Engine.reachability = OnOff(arg) ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; break;
                case "price": AppStore.price = arg; break;
                case "trace": Engine.trace = OnOff(arg); break;
                case "show": Show(arg); break;
                default: throw new ArgumentException("unknown command " + words[0]);
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("[host] error: " + e.Message);
        }
    }

    static bool OnOff(string word)
    {
        // Only the exact lowercase words are accepted.
        if (word != "on" && word != "off") throw new ArgumentException("expected on or off");
        return word == "on";
    }

    public void Load(string name)
    {
        if (!Engine.scenes.ContainsKey(name)) throw new ArgumentException("no scene " + name);
        Application.LoadLevel(name);
        // One frame right after the load, so the new scene has run before the next command.
        Engine.Step();
    }

    public void Wait(float seconds)
    {
        // Thirty frames per second of script time, rounded to the nearest frame: 0.5 gives
        // floor(15.5) = 15 steps, 0.05 gives floor(2.0) = 2, and zero or a negative value gives
        // none.
        for (int i = Mathf.FloorToInt(seconds * 30 + 0.5f); i > 0; i--) Engine.Step();
    }

    /// <summary>The first active object named name or name(Clone), else null.</summary>
    public static GameObject Lookup(string name)
    {
        // Returns the first match in FindObjectsOfType order, so when two objects share a name,
        // which one comes back depends on that order.
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
            if (t.name == name || t.name == name + "(Clone)") return t.gameObject;
        return null;
    }

    public static GameObject Named(string name)
    {
        GameObject go = Lookup(name);
        if (go == null) throw new ArgumentException("no object " + name);
        return go;
    }

    static void Touch(Vector3 world, bool press)
    {
        Engine.SetMouse(Camera.main.WorldToScreenPoint(world), press);
        Engine.Step();
    }

    public void Tap(GameObject target)
    {
        // A tap is two frames at the object's position: one with the button down, one with it
        // released.
        Touch(target.transform.position, true);
        Touch(target.transform.position, false);
    }

    void Drag(string[] words)
    {
        Vector3 at = Named(words[1]).transform.position;
        // Every point is parsed before any press, so a bad point or an empty list fails without
        // leaving the button held.
        Vector3[] points = new Vector3[words.Length - 2];
        for (int i = 2; i < words.Length; i++) points[i - 2] = Point(words[i]);
        if (points.Length == 0) throw new ArgumentException("drag needs a point");
        Touch(at, true);
        foreach (Vector3 p in points)
        {
            // The z of each point is dropped, so the whole drag keeps the start object's z.
            Vector3 d = new Vector3(p.x - at.x, p.y - at.y);
            // From (0,0) to (1,0.5) the length is about 1.118, and 1.118 / 0.2 = 5.59 rounds up to
            // 6 samples; a zero-length segment still gets one.
            int steps = Math.Max(1, (int)Math.Ceiling(Math.Sqrt(d.x * d.x + d.y * d.y) / DragStep));
            // Samples run from 1/steps to the endpoint itself, each a held-button frame, so
            // scripts see moves.
            for (int s = 1; s <= steps; s++) Touch(at + d * ((float)s / steps), true);
            at = at + d;
        }
        Touch(at, false);
    }

    static Vector3 Point(string word)
    {
        // "x,y" becomes a point at z 0; any other word is taken as an object name, so a name
        // containing exactly one comma fails with a FormatException.
        string[] xy = word.Split(',');
        if (xy.Length == 2)
            return new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
        return Named(word).transform.position;
    }

    public void Show(string text)
    {
        // Case-sensitive substring match; every match is printed.
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
            if (t.name.Contains(text)) Console.WriteLine(Describe(t.gameObject));
    }

    /// <summary>
    /// One line per object: position and scale always, then only what differs from the usual state,
    /// such as a tag other than Untagged, a disabled renderer or a disabled collider.
    /// </summary>
    public static string Describe(GameObject go)
    {
        StringBuilder line = new StringBuilder(go.name);
        line.Append(" pos=").Append(Format(go.transform.position)).Append(" scale=").Append(Format(go.transform.localScale));
        if (go.tag != "Untagged") line.Append(" tag=").Append(go.tag);
        SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
        if (sprite != null && sprite.sprite != null) line.Append(" sprite=").Append(sprite.sprite.name);
        Renderer renderer = go.GetComponent<Renderer>();
        if (renderer != null && !renderer.enabled) line.Append(" hidden");
        Collider2D collider = go.GetComponent<Collider2D>();
        if (collider != null && !collider.enabled) line.Append(" collider=off");
        UILabel label = go.GetComponent<UILabel>();
        if (label != null) line.Append(" text=\"").Append(label.text).Append('"');
        return line.ToString();
    }

    static string Format(Vector3 v)
    {
        // Two decimals in invariant culture: (-1, 0.5, 0) prints as (-1.00,0.50,0.00).
        return string.Format(CultureInfo.InvariantCulture, "({0:F2},{1:F2},{2:F2})", v.x, v.y, v.z);
    }
}
