// Stand-in for UnityEngine.GameObject: active state, tags, components, SendMessage by name.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;
        internal bool asset;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get
            {
                if (!active || asset || destroyed) return false;
                Transform p = transform.parent;
                return ReferenceEquals(p, null) || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            active = value;
            // Only Awake is sent on activation; Unity also sends OnEnable, and OnDisable on
            // deactivation, which this stub never does.
            if (value) Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            Engine.Wake(this);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T && !c.destroyed) return c as T;
            return null;
        }

        public T[] GetComponents<T>() where T : class
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T && !c.destroyed) found.Add(c as T);
            return found.ToArray();
        }

        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

        public void SendMessage(string methodName, object value = null)
        {
            bool reached = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed && Engine.Call((MonoBehaviour)c, methodName, value, true)) reached = true;
            if (!reached)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            else if (Engine.trace)
                System.Console.WriteLine("SendMessage " + name + " " + methodName);
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        /// <summary>
        /// A tag that is not defined gives an empty array here (and null from FindWithTag), unlike
        /// Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in Engine.objects)
                if (go.tag == tag && go.activeInHierarchy) found.Add(go);
            return found.ToArray();
        }
    }
}
