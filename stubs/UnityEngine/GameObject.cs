// Stand-in for Unity's UnityEngine.GameObject (engine stand-in; not Unity's code).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, template, keep;

        /// <summary>
        /// Any string is accepted here, while Unity throws when a tag not defined in the project is
        /// assigned.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool rect)
        {
            this.name = name;
            transform = rect ? new RectTransform() : new Transform();
            transform.go = this;
            components.Add(transform);
            EngineHost.roots.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; !(t is null); t = t.p)
                    if (!t.go.active)
                        return false;
                return true;
            }
        }

        // Active in a scene (not a template, not destroyed): only such objects get messages.
        internal bool Live
        {
            get
            {
                if (destroyed)
                    return false;
                Transform t = transform;
                for (; !(t.p is null); t = t.p)
                    if (!t.go.active)
                        return false;
                return t.go.active && !t.go.template;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            bool was = Live;
            active = value;
            if (value)
                EngineHost.Activate(this);
            else if (was)
                EngineHost.Deactivate(transform);
        }

        public T AddComponent<T>() where T : Component
        {
            if (typeof(T) == typeof(RectTransform))
            {
                if (!(transform is RectTransform))
                    ToRect();
                return transform as T;
            }
            T c = (T)EngineHost.Attach(this, (T)System.Activator.CreateInstance(typeof(T), true));
            if (c is Behaviour b)
                EngineHost.Wake(b);
            return c;
        }

        void ToRect()
        {
            Transform old = transform;
            var r = new RectTransform { go = this, p = old.p, localPosition = old.localPosition, localAngle = old.localAngle, localScale = old.localScale };
            r.children.AddRange(old.children);
            foreach (Transform c in r.children)
                c.p = r;
            if (!(old.p is null))
                old.p.children[old.p.children.IndexOf(old)] = r;
            components[0] = transform = r;
            old.destroyed = true;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (!c.destroyed && c is T t)
                    return t;
            return default;
        }

        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            // The object itself is searched even while inactive (the shop scripts read a hidden button's
            // label this way); inactive children are skipped unless asked for.
            var list = new List<T>();
            Gather(transform, includeInactive, list);
            return list.ToArray();
        }

        static void Gather<T>(Transform t, bool all, List<T> list)
        {
            list.AddRange(t.go.GetComponents<T>());
            foreach (Transform c in t.children)
                if (all || c.go.active)
                    Gather(c, all, list);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; !(t is null); t = t.p)
                if (t.go.activeInHierarchy)
                {
                    T c = t.go.GetComponent<T>();
                    if (c != null)
                        return c;
                }
            return default;
        }
    }
}
