// Stand-in for Unity's player loop, which the host (example/) drives: a fixed 1/30 s frame runs
// Start, Update, coroutines and invokes, then the destroys and the scene load due at the frame's end.
// Also Time, Input, Screen, Application, Resources and Debug, fed by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        public static NetworkReachability reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool trace;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static int frame, startFrame;
        internal static Vector3 mouse;
        internal static bool pressed, wasPressed;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static string pendingScene;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string method;
            public float due, repeat;
        }

        public static void SetMouse(Vector3 screen, bool press) { mouse = screen; pressed = press; }

        /// <summary>One frame: Start, Update, coroutines, invokes, then end-of-frame destroys and scene load.</summary>
        public static void Step()
        {
            frame++;
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour) live.Add((MonoBehaviour)c);
            foreach (MonoBehaviour mb in live)
                if (!mb.started && Runs(mb))
                {
                    mb.started = true;
                    Call(mb, "Start", null, false);
                }
            foreach (MonoBehaviour mb in live)
                if (mb.started && Runs(mb)) Call(mb, "Update", null, false);
            foreach (Routine r in routines.ToArray())
            {
                if (!routines.Contains(r) || Time.time < r.due - 1e-4f) continue;
                if (r.owner.destroyed) { routines.Remove(r); continue; }
                if (r.body != null) { Advance(r); continue; }
                if (r.repeat < 0) routines.Remove(r);
                else r.due += r.repeat;
                // A method that does not exist is skipped without a message here, while Unity logs
                // an error when Invoke cannot find it.
                Call(r.owner, r.method, null, false);
            }
            wasPressed = pressed;
            foreach (KeyValuePair<float, Object> d in destroys.ToArray())
                if (Time.time >= d.Key - 1e-4f)
                {
                    destroys.Remove(d);
                    DestroyNow(d.Value);
                }
            if (pendingScene != null) LoadNow();
        }

        static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        internal static void Schedule(Routine r)
        {
            routines.Add(r);
            if (r.body != null) Advance(r);
        }

        static void Advance(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more) { routines.Remove(r); return; }
            WaitForSeconds w = r.body.Current as WaitForSeconds;
            r.due = Time.time + (w != null ? w.seconds : FrameTime);
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            routines.RemoveAll(r => r.owner == owner && r.method == method);
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return routines.Exists(r => r.owner == owner && r.method == method);
        }

        internal static MethodInfo Find(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
            methods[key] = found;
            return found;
        }

        /// <summary>Calls a message method by name, as Unity does: private and inherited ones too.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object arg, bool message)
        {
            MethodInfo m = Find(mb.GetType(), name);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new object[] { arg } : null);
                if (!message && result is IEnumerator) mb.StartCoroutine((IEnumerator)result);
            }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            return true;
        }

        static void Report(Exception e)
        {
            // Only the first line of the stack trace is logged, where Unity logs the whole trace.
            Debug.LogError(e.GetType().Name + ": " + e.Message + " " + e.StackTrace.Split('\n')[0].Trim());
        }

        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.awoken)
                {
                    mb.awoken = true;
                    Call(mb, "Awake", null, false);
                }
            }
            foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
        }

        /// <summary>Takes a hierarchy out of the scene: it becomes an asset that Instantiate copies.</summary>
        public static void MakePrefab(GameObject go)
        {
            go.asset = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children) MakePrefab(child.gameObject);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null)) destroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = obj as Component;
                if (c == null) { obj.destroyed = true; return; }
                // Destroying a Transform is ignored without a message here, while Unity logs an
                // error.
                if (c is Transform) return;
                Ended(c);
                c.gameObject.components.Remove(c);
                return;
            }
            foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            // Only OnDestroy is sent here; Unity also sends OnDisable to enabled behaviours before
            // OnDestroy.
            foreach (Component c in go.components.ToArray()) Ended(c);
            go.destroyed = true;
            Transform parent = go.transform.parentRaw;
            if (!ReferenceEquals(parent, null)) parent.children.Remove(go.transform);
            objects.Remove(go);
        }

        static void Ended(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && mb.awoken) Call(mb, "OnDestroy", null, false);
            c.destroyed = true;
            routines.RemoveAll(r => r.owner == c);
        }

        internal static void LoadLevel(string name) { pendingScene = name; }

        static void LoadNow()
        {
            string name = pendingScene;
            pendingScene = null;
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded");
                return;
            }
            foreach (GameObject go in objects.ToArray())
                if (!go.kept && ReferenceEquals(go.transform.parentRaw, null)) DestroyNow(go);
            destroys.RemoveAll(d => d.Value.destroyed);
            Console.WriteLine("[scene] " + name);
            build();
        }

        /// <summary>Destroys every object, kept ones too, and starts time again from zero (frameCount goes on).</summary>
        public static void Reset()
        {
            while (objects.Count > 0)
                foreach (GameObject go in objects.ToArray())
                    if (ReferenceEquals(go.transform.parentRaw, null)) DestroyNow(go);
            routines.Clear();
            destroys.Clear();
            pendingScene = null;
            startFrame = frame;
            pressed = wasPressed = false;
            reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }

    public static class Time
    {
        public static float time { get { return (Engine.frame - Engine.startFrame) * Engine.FrameTime; } }
        public static float deltaTime { get { return Engine.FrameTime; } }
        public static int frameCount { get { return Engine.frame; } }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.mouse; } }
        /// <summary>
        /// Only the left button (0) can ever read as pressed; other buttons always give false,
        /// unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && Engine.pressed; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.pressed && !Engine.wasPressed; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !Engine.pressed && Engine.wasPressed; }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is always 960 x 640 here, whatever the window.
        /// </summary>
        public static int width { get { return 960; } }
        public static int height { get { return 640; } }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>
        /// The platform is always LinuxPlayer in this stub.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static NetworkReachability internetReachability { get { return Engine.reachability; } }
        public static void LoadLevel(string name) { Engine.LoadLevel(name); }
    }

    public static class Resources
    {
        /// <summary>
        /// Only assets the host put in Engine.resources under the exact path are found; any other
        /// path gives null.
        /// </summary>
        public static Object Load(string path)
        {
            Object asset;
            return Engine.resources.TryGetValue(path, out asset) ? asset : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("[log] " + message); }
        public static void LogWarning(object message) { Console.WriteLine("[warn] " + message); }
        public static void LogError(object message) { Console.WriteLine("[error] " + message); }
    }
}
