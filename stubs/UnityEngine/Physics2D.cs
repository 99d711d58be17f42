// Stand-in for Unity's 2D physics components, without simulation: colliders answer OverlapPoint in
// world space (position and world scale; rotation ignored), a rigidbody only sleeps.
using System;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        public bool OverlapPoint(Vector2 point)
        {
            if (destroyed || !enabled || !gameObject.activeInHierarchy) return false;
            Vector3 scale = transform.lossyScale;
            Vector3 center = transform.position + Vector3.Scale(scale, offset);
            return Contains(point.x - center.x, point.y - center.y, Math.Abs(scale.x), Math.Abs(scale.y));
        }

        protected abstract bool Contains(float dx, float dy, float sx, float sy);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        protected override bool Contains(float dx, float dy, float sx, float sy)
        {
            return Math.Abs(dx) <= size.x * sx / 2 && Math.Abs(dy) <= size.y * sy / 2;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        protected override bool Contains(float dx, float dy, float sx, float sy)
        {
            float r = radius * Math.Max(sx, sy);
            return dx * dx + dy * dy <= r * r;
        }
    }

    public class Rigidbody2D : Component
    {
        /// <summary>
        /// The flag is set only by Sleep and never cleared, as nothing here wakes a body the way
        /// Unity's physics does.
        /// </summary>
        public bool sleeping;
        public void Sleep() { sleeping = true; }
    }
}
