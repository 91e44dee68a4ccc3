// Stand-ins for Unity's UnityEngine.Collider2D, BoxCollider2D, CircleCollider2D and Rigidbody2D
// (engine stand-in; not Unity's code). Every overlap of two colliders is a trigger contact; boxes stay axis-aligned.
using System;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 offset;

        internal Vector2 Center { get { return transform.TransformPoint(offset); } }

        // Half extents of the bounding box; Radius is negative for a box.
        internal virtual Vector2 Half { get { return default; } }

        internal virtual float Radius { get { return -1; } }

        internal static bool Overlap(Vector2 ca, Vector2 ha, float ra, Vector2 cb, Vector2 hb, float rb)
        {
            float dx = ca.x - cb.x, dy = ca.y - cb.y;
            if (Math.Abs(dx) >= ha.x + hb.x || Math.Abs(dy) >= ha.y + hb.y)
                return false;
            if (ra >= 0 && rb >= 0)
                return dx * dx + dy * dy < (ra + rb) * (ra + rb);
            if (ra < 0 && rb < 0)
                return true;
            Vector2 h = ra < 0 ? ha : hb;
            float r = Math.Max(ra, rb);
            float x = Math.Abs(dx) - Math.Min(Math.Abs(dx), h.x), y = Math.Abs(dy) - Math.Min(Math.Abs(dy), h.y);
            return x * x + y * y < r * r;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2 Half
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2);
            }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override Vector2 Half { get { float r = Radius; return new Vector2(r, r); } }

        internal override float Radius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            }
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }
}
