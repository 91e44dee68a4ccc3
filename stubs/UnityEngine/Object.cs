// Stand-in for Unity's UnityEngine.Object (engine stand-in; not Unity's code).
// A destroyed object compares equal to null, as in Unity. Instantiate copies a whole hierarchy (see CopyFields).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        static int ids;
        internal int id = ++ids;
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static void Destroy(Object obj)
        {
            if (obj != null)
                EngineHost.doomed.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // The topmost ancestor is marked even when the target is a child. Unity applies
            // DontDestroyOnLoad only to root objects or their components and warns for others.
            if (go != null)
                go.transform.root.gameObject.keep = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, null); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Clone(original, position, rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone(original, position, rotation);
        }

        public static bool operator ==(Object a, Object b)
        {
            if (a is null || b is null)
                return (a is null || a.destroyed) && (b is null || b.destroyed);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

        /// <summary>
        /// This is plain reference equality, so a destroyed object's Equals(null) is false here. In
        /// Unity it is true, matching ==.
        /// </summary>
        public override bool Equals(object other) { return base.Equals(other); }

        public override int GetHashCode() { return base.GetHashCode(); }

        static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src is null)
            {
                // Other objects get a shallow copy that shares reference fields with the original.
                // Unity copies their serialized data instead.
                Object o = (Object)original.MemberwiseClone();
                o.id = ++ids;
                return o;
            }
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(src, map);
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform))
                    CopyFields(c, (Component)pair.Value, map);
            copy.name = src.name + "(Clone)";
            copy.transform.localPosition = position ?? src.transform.position;
            // The copy keeps only a z angle, so any x and y rotation is dropped. Unity applies the
            // full rotation.
            copy.transform.localAngle = rotation.HasValue ? rotation.Value.eulerAngles.z : src.transform.worldAngle;
            EngineHost.Activate(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            Transform from = src.transform;
            var go = new GameObject(src.name, from is RectTransform) { tag = src.tag, active = src.active };
            Transform to = go.transform;
            to.localPosition = from.localPosition;
            to.localAngle = from.localAngle;
            to.localScale = from.localScale;
            map[src] = go;
            map[from] = to;
            foreach (Component c in src.components)
                if (!(c is Transform) && !c.destroyed)
                    map[c] = EngineHost.Attach(go, (Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in from.children)
            {
                Transform t = CopyTree(child.gameObject, map).transform;
                EngineHost.roots.Remove(t.gameObject);
                t.p = to;
                to.children.Add(t);
            }
            return go;
        }

        // Engine (stand-in assembly) types: every field except [NonSerialized]. Game types: what Unity serializes
        // (public or [SerializeField] fields of serializable types); the others keep their initializer values.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b)
                ((Behaviour)to).isEnabled = b.isEnabled;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                CopyDeclared(t, from, to, map);
        }

        static void CopyDeclared(Type t, object from, object to, Dictionary<Object, Object> map)
        {
            bool engine = t.Assembly == typeof(Object).Assembly;
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!f.IsDefined(typeof(NonSerializedAttribute), false) && (engine || (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && Serializable(f.FieldType)))
                    f.SetValue(to, Map(f.GetValue(from), map));
        }

        static bool Serializable(Type t)
        {
            if (t.IsArray)
                t = t.GetElementType();
            else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                t = t.GetGenericArguments()[0];
            return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || Deep(t);
        }

        static bool Deep(Type t)
        {
            return t.IsClass && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
                && !(t.Namespace ?? "").StartsWith("System") && t.IsDefined(typeof(SerializableAttribute), false);
        }

        static object Map(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out Object c) ? c : o;
                // Runtime-added listeners are copied and re-pointed at the clone. Unity serializes
                // only persistent listeners, so its clones lose listeners added with AddListener.
                case Delegate d:
                    return Delegate.Combine(d.GetInvocationList().Select(x => x.Target is Object o && map.TryGetValue(o, out Object c)
                        ? Delegate.CreateDelegate(x.GetType(), c, x.Method) : x).ToArray());
                case Array a:
                    Array r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++)
                        r.SetValue(Map(a.GetValue(i), map), i);
                    return r;
                case IList l when v.GetType().IsGenericType:
                    IList n = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object x in l)
                        n.Add(Map(x, map));
                    return n;
            }
            Type t = v.GetType();
            if (!Deep(t))
                return v;
            object copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            for (Type b = t; b != typeof(object); b = b.BaseType)
                CopyDeclared(b, v, copy, map);
            return copy;
        }
    }
}
