// Stand-ins for Unity's UnityEngine.Transform and RectTransform (engine stand-in; not Unity's code).
// Position, rotation (about z only) and scale compose through the parents.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform p;
        internal readonly List<Transform> children = new List<Transform>();
        internal float localAngle;

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Transform parent { get { return p; } }

        internal Transform root { get { return p is null ? this : p.root; } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public Transform FindChild(string name) { return children.Find(c => c.go.name == name); }

        public Vector3 position
        {
            get { return p is null ? localPosition : p.TransformPoint(localPosition); }
            set { localPosition = p is null ? value : p.InverseTransformPoint(value); }
        }

        internal float worldAngle { get { return (p is null ? 0 : p.worldAngle) + localAngle; } }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(0, 0, worldAngle); }
            set { localAngle = value.eulerAngles.z - (p is null ? 0 : p.worldAngle); }
        }

        public Vector3 eulerAngles
        {
            get { return new Vector3(0, 0, (worldAngle % 360 + 360) % 360); }
            set { localAngle = value.z - (p is null ? 0 : p.worldAngle); }
        }

        internal Vector3 lossyScale { get { return p is null ? localScale : Scale(p.lossyScale, localScale, false); } }

        internal Vector3 TransformPoint(Vector3 v)
        {
            Vector3 q = localPosition + Rotate(Scale(localScale, v, false), localAngle);
            return p is null ? q : p.TransformPoint(q);
        }

        internal Vector3 InverseTransformPoint(Vector3 v)
        {
            if (!(p is null))
                v = p.InverseTransformPoint(v);
            return Scale(Rotate(v - localPosition, -localAngle), localScale, true);
        }

        // Moves along the object's own axes, as Unity's default Space.Self.
        public void Translate(Vector3 translation) { position += Rotate(translation, worldAngle); }

        public void SetParent(Transform parent) { SetParent(parent, true); }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, p))
                return;
            bool was = go.Live;
            GameObject top = root.go;
            Vector3 pos = position, scale = lossyScale;
            float angle = worldAngle;
            if (p is null)
                EngineHost.roots.Remove(go);
            else
                p.children.Remove(this);
            p = parent;
            if (parent is null)
            {
                EngineHost.roots.Add(go);
                go.keep = top.keep;
                go.template = top.template;
            }
            else
                parent.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                localAngle = angle - (p is null ? 0 : p.worldAngle);
                localScale = p is null ? scale : Scale(scale, p.lossyScale, true);
            }
            if (was && !go.Live)
                EngineHost.Deactivate(this);
            else if (!was)
                EngineHost.Activate(go);
        }

        public void SetAsFirstSibling()
        {
            // A root object's sibling order is left unchanged here, whereas Unity moves a root to
            // the front of its scene's root list.
            if (p is null)
                return;
            p.children.Remove(this);
            p.children.Insert(0, this);
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        static Vector3 Rotate(Vector3 v, float degrees)
        {
            double r = degrees * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
            return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
        }

        static Vector3 Scale(Vector3 a, Vector3 b, bool divide)
        {
            return divide ? new Vector3(Div(a.x, b.x), Div(a.y, b.y), Div(a.z, b.z)) : new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            // Read and written as the local position's x and y, with anchors and pivot ignored; in
            // Unity anchoredPosition is measured from the anchor reference point.
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
