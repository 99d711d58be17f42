// Stand-in for UnityEngine.Object: names, Unity's null rule for destroyed objects, Destroy,
// Instantiate (a copy of the hierarchy with references inside it remapped), DontDestroyOnLoad.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name = "";

        public virtual string name { get { return _name; } set { _name = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object && this == (Object)o; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj, float t = 0) { Engine.Destroy(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            // Any object can be marked here, but a scene load only destroys root objects, so a
            // marked child still goes with its root; Unity warns that it only works on root
            // objects.
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.kept = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                    if (c is T && !c.destroyed) found.Add((T)(Object)c);
            }
            return found.ToArray();
        }

        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be passed here: a component throws InvalidCastException, while
            // Unity clones its object and returns the copied component.
            GameObject src = (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(src, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            copy.name = src.name + "(Clone)";
            copy.transform.localPosition = src.transform.position;
            Engine.Wake(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject dst = new GameObject(src.name);
            dst.tag = src.tag;
            dst.active = src.active;
            map[src] = dst;
            map[src.transform] = dst.transform;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = dst;
                dst.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.children)
            {
                Transform t = CopyTree(child.gameObject, map).transform;
                t.parentRaw = dst.transform;
                dst.transform.children.Add(t);
            }
            return dst;
        }

        static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
        {
            // Only public fields that are not readonly are copied, so private fields, even ones
            // Unity serializes with SerializeField, keep their defaults in the clone.
            foreach (FieldInfo f in src.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.IsInitOnly) continue;
                object v = f.GetValue(src);
                Array arr = v as Array;
                if (arr != null)
                {
                    arr = (Array)arr.Clone();
                    for (int i = 0; i < arr.Length; i++) arr.SetValue(Remap(arr.GetValue(i), map), i);
                    v = arr;
                }
                f.SetValue(dst, Remap(v, map));
            }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            Object o = v as Object;
            Object m;
            return o != null && map.TryGetValue(o, out m) ? m : v;
        }
    }
}
