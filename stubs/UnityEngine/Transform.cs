// Stand-in for UnityEngine.Transform: ordered children; world position = parent's world position +
// parent's world scale x local position; setting the parent keeps the world position and scale;
// rotation is stored, not applied.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentRaw;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public int childCount { get { return children.Count; } }
        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException from the list here, where Unity
        /// throws its own out-of-bounds exception.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 lossyScale
        {
            get { return ReferenceEquals(parentRaw, null) ? localScale : Vector3.Scale(parentRaw.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return ReferenceEquals(parentRaw, null) ? localPosition : parentRaw.position + Vector3.Scale(parentRaw.lossyScale, localPosition); }
            set { localPosition = ReferenceEquals(parentRaw, null) ? value : Divide(value - parentRaw.position, parentRaw.lossyScale); }
        }

        public Transform parent
        {
            get { return parentRaw; }
            set
            {
                if (ReferenceEquals(value, parentRaw)) return;
                Vector3 world = position, scale = lossyScale;
                if (!ReferenceEquals(parentRaw, null)) parentRaw.children.Remove(this);
                parentRaw = value;
                if (!ReferenceEquals(value, null))
                {
                    value.children.Add(this);
                    if (value.gameObject.asset) Engine.MakePrefab(gameObject);
                }
                position = world;
                localScale = ReferenceEquals(value, null) ? scale : Divide(scale, value.lossyScale);
            }
        }

        static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0 ? a.x : a.x / b.x, b.y == 0 ? a.y : a.y / b.y, b.z == 0 ? a.z : a.z / b.z);
        }
    }
}
