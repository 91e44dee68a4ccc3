// Stand-ins for Unity's UnityEngine.Collider2D, BoxCollider2D, CircleCollider2D and Rigidbody2D
// (engine stand-in; not Unity's code). Every overlap of two colliders is a trigger contact; boxes stay axis-aligned.
using System;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 offset;

        internal Vector2 Center { get { return transform.TransformPoint(offset); } }

        internal static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is BoxCollider2D && b is CircleCollider2D)
                return Overlap(b, a);
            Vector2 ca = a.Center, cb = b.Center;
            if (a is CircleCollider2D c)
            {
                float r = c.Radius;
                Vector2 d = ca - cb;
                if (b is CircleCollider2D o)
                    return d.x * d.x + d.y * d.y < (r + o.Radius) * (r + o.Radius);
                Vector2 h = ((BoxCollider2D)b).Half;
                float x = d.x - Math.Clamp(d.x, -h.x, h.x), y = d.y - Math.Clamp(d.y, -h.y, h.y);
                return x * x + y * y < r * r;
            }
            Vector2 ha = ((BoxCollider2D)a).Half, hb = ((BoxCollider2D)b).Half;
            return Math.Abs(ca.x - cb.x) < ha.x + hb.x && Math.Abs(ca.y - cb.y) < ha.y + hb.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal Vector2 Half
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

        internal float Radius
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
