// Stand-in for the Unity engine's player loop and object bookkeeping, driven by the host program
// (engine stand-in; not Unity's code). Single-threaded, over virtual time, one fixed step a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const float FixedStep = 0.02f;
        const double Eps = 1e-5;

        public static TextWriter Output = Console.Out;

        public static bool QuitRequested { get; internal set; }

        internal static bool building, inFrame;
        internal static int frame;
        internal static double now, fixedNow;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<Component> components = new List<Component>();
        static readonly List<MonoBehaviour> starts = new List<MonoBehaviour>();
        static readonly Dictionary<Type, int> order = new Dictionary<Type, int>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static Dictionary<(int, int), (Collider2D, Collider2D)> contacts = new Dictionary<(int, int), (Collider2D, Collider2D)>();
        static Component[] sorted = new Component[0];
        static bool dirty;

        public static void Write(string line) { Output.WriteLine(line); }

        public static GameObject CreatePrefab(string name) { return new GameObject(name) { template = true }; }

        public static void SetExecutionOrder(Type behaviourType, int order)
        {
            EngineHost.order[behaviourType] = order;
            dirty = true;
        }

        public static List<GameObject> RootObjects() { return roots.Where(g => !g.template && !g.destroyed).ToList(); }

        public static GameObject Find(string path)
        {
            string[] names = path.Split('/');
            Transform t = RootObjects().Find(g => g.name == names[0])?.transform;
            for (int i = 1; i < names.Length && !(t is null); i++)
                t = t.FindChild(names[i]);
            return t?.go;
        }

        public static void SendMessage(GameObject go, string method, object arg = null)
        {
            // A method that no component declares is skipped silently, whereas Unity logs a
            // no-receiver error for a SendMessage call or an animation event that nothing
            // receives.
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed)
                    Call(c, method, -1, arg);
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Ceiling(seconds / FixedStep - 1e-3); n > 0; n--)
                Step();
        }

        public static void Step()
        {
            inFrame = true;
            frame++;
            // In Unity a frame lasts as long as it really takes; here every frame lasts FixedStep
            // scaled by timeScale. At timeScale 0.5 each frame adds 0.01 s, so the loop below runs
            // FixedUpdate on every second frame; at timeScale 0 it never runs.
            float dt = Time.deltaTime = FixedStep * Time.timeScale;
            now += dt;
            Input.NextFrame();
            foreach (MonoBehaviour b in starts.OrderBy(Order).ToArray())
                if (b.destroyed || b.started)
                    starts.Remove(b);
                else if (b.enabled && b.Live)
                {
                    b.started = true;
                    starts.Remove(b);
                    if (Call(b, "Start") is IEnumerator routine)
                        StartCoroutine(b, routine, null);
                }
            while (fixedNow + FixedStep <= now + Eps)
            {
                fixedNow += FixedStep;
                Time.deltaTime = FixedStep;
                Each("FixedUpdate");
                Physics();
            }
            Time.deltaTime = dt;
            Each("Update");
            foreach (Invocation i in invokes.ToArray())
                if (!i.done && now + Eps >= i.due)
                {
                    if (i.repeat > 0)
                        i.due += i.repeat;
                    else
                        i.done = true;
                    Call(i.owner, i.method);
                }
            invokes.RemoveAll(i => i.done);
            Resume(false);
            Each("LateUpdate");
            // Animators tick, and their events fire, after LateUpdate; Unity runs its animation
            // update before LateUpdate.
            foreach (Component c in Sorted())
                if (c is Animator a && a.enabled && a.Live)
                    a.Tick(dt);
            // WaitForEndOfFrame coroutines resume here, before the frame's pending destroys are
            // carried out; in Unity they run after rendering, when those destroys are already
            // done.
            Resume(true);
            while (doomed.Count > 0)
            {
                Object[] list = doomed.ToArray();
                doomed.Clear();
                foreach (Object o in list)
                    DestroyNow(o);
            }
            inFrame = false;
            SceneManager.LoadPending();
        }

        public static void Reset()
        {
            for (int i = 0; i < 5 && roots.Count > 0; i++)
                foreach (GameObject g in roots.ToArray())
                    DestroyNow(g);
            roots.Clear();
            components.Clear();
            sorted = new Component[0];
            starts.Clear();
            coroutines.Clear();
            invokes.Clear();
            doomed.Clear();
            contacts.Clear();
            SceneManager.Clear();
            now = fixedNow = 0;
            frame = 0;
            building = inFrame = false;
            Time.timeScale = 1;
            Time.deltaTime = FixedStep;
            Input.Clear();
            AudioListener.volume = 1f;
            PlayerPrefs.ResetCache();
            Random.InitState(0);
            QuitRequested = false;
        }

        static int Order(Component c) { return order.TryGetValue(c.GetType(), out int o) ? o : 0; }

        internal static Component[] Sorted()
        {
            if (dirty)
            {
                components.RemoveAll(c => c.destroyed);
                sorted = components.OrderBy(Order).ToArray();
                dirty = false;
            }
            return sorted;
        }

        internal static Component Attach(GameObject go, Component c)
        {
            c.go = go;
            go.components.Add(c);
            components.Add(c);
            dirty = true;
            return c;
        }

        static void Each(string message)
        {
            foreach (Component c in Sorted())
                if (c is MonoBehaviour b && b.started && b.enabled && b.Live)
                    Call(b, message);
        }

        // ---- lifecycle ----

        // Awake (once) and OnEnable on the behaviours of an object that is now active in a scene, in execution order.
        internal static void Activate(GameObject go)
        {
            if (building || !go.Live)
                return;
            foreach (Behaviour b in Collect(go.transform, false, new List<Behaviour>()).OrderBy(Order))
                Wake(b);
        }

        // The behaviours of t and its children (only the active ones unless all).
        static List<Behaviour> Collect(Transform t, bool all, List<Behaviour> list)
        {
            list.AddRange(t.go.components.OfType<Behaviour>());
            foreach (Transform c in t.children)
                if (all || c.go.active)
                    Collect(c, all, list);
            return list;
        }

        internal static void Wake(Behaviour b)
        {
            if (building || !b.Live)
                return;
            if (!b.awake)
            {
                b.awake = true;
                Call(b, "Awake");
            }
            if (b.enabled && !b.enabledCalled && b.Live)
            {
                b.enabledCalled = true;
                Call(b, "OnEnable");
            }
            if (b is MonoBehaviour m && !m.started && !m.queued)
            {
                m.queued = true;
                starts.Add(m);
            }
        }

        internal static void Deactivate(Transform t)
        {
            foreach (Component c in t.go.components.ToArray())
                if (c is Behaviour b)
                {
                    if (b.enabledCalled)
                    {
                        b.enabledCalled = false;
                        Call(b, "OnDisable");
                    }
                    (b as MonoBehaviour)?.StopAllCoroutines();
                }
            foreach (Transform c in t.children.ToArray())
                if (c.go.active)
                    Deactivate(c);
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed)
                return;
            if (o is GameObject go)
            {
                List<Behaviour> all = Collect(go.transform, true, new List<Behaviour>());
                Deactivate(go.transform);
                foreach (Behaviour b in all)
                    if (b.awake && !b.destroyed)
                        Call(b, "OnDestroy");
                Kill(go.transform);
                Transform p = go.transform.p;
                if (p is null)
                    roots.Remove(go);
                else
                    p.children.Remove(go.transform);
            }
            else if (o is Component c && !(c is Transform))
            {
                if (c is Behaviour b)
                {
                    if (b.enabledCalled)
                    {
                        b.enabledCalled = false;
                        Call(b, "OnDisable");
                    }
                    if (b.awake)
                        Call(b, "OnDestroy");
                }
                Kill(c);
                c.go.components.Remove(c);
            }
            else if (!(o is Component))
                o.destroyed = true;
        }

        static void Kill(Transform t)
        {
            t.go.destroyed = true;
            foreach (Component c in t.go.components)
                Kill(c);
            foreach (Transform c in t.children)
                Kill(c);
        }

        static void Kill(Component c)
        {
            c.destroyed = true;
            dirty = true;
            if (c is MonoBehaviour m)
            {
                m.StopAllCoroutines();
                m.CancelInvoke();
            }
        }

        // ---- scenes ----

        internal static void Unload()
        {
            foreach (GameObject g in roots.ToArray())
                if (!g.keep && !g.template)
                    DestroyNow(g);
        }

        internal static void Build(Action build, int buildIndex)
        {
            building = true;
            try
            {
                build?.Invoke();
            }
            finally
            {
                building = false;
            }
            foreach (Behaviour b in InScene(false))
                Wake(b);
            foreach (Behaviour b in InScene(true))
                if (b is MonoBehaviour && b.Live)
                    Call(b, "OnLevelWasLoaded", 1, buildIndex);
        }

        // The behaviours of the active objects in the scene (of the kept ones only), in execution order.
        static Behaviour[] InScene(bool kept)
        {
            var list = new List<Behaviour>();
            foreach (GameObject g in RootObjects())
                if (g.active && (g.keep || !kept))
                    Collect(g.transform, false, list);
            return list.OrderBy(Order).ToArray();
        }

        // ---- messages ----

        // Calls a message (private and inherited ones too) with argc parameters (-1: none or one); an exception
        // is written as one line and the frame goes on.
        internal static object Call(Component c, string name, int argc = 0, object arg = null)
        {
            Type type = c.GetType();
            if (!methods.TryGetValue((type, name, argc), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && !x.IsGenericMethodDefinition
                            && (argc < 0 ? x.GetParameters().Length <= 1 : x.GetParameters().Length == argc));
                methods[(type, name, argc)] = m;
            }
            if (m == null)
                return null;
            try
            {
                ParameterInfo[] ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null
                    : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
                return m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Report(e);
                return null;
            }
        }

        // "exception: <Type>: <message> at <Class>.<Method>", naming the innermost method of the game's code.
        internal static void Report(Exception e)
        {
            MethodBase m = new System.Diagnostics.StackTrace(e).GetFrames().Select(f => f.GetMethod())
                .FirstOrDefault(x => x?.DeclaringType != null && x.DeclaringType.Assembly != typeof(object).Assembly
                    && x.DeclaringType.Assembly != typeof(EngineHost).Assembly && !(x.DeclaringType.Namespace ?? "").StartsWith("System"))
                ?? e.TargetSite;
            string where = "?";
            if (m?.DeclaringType != null)
            {
                Type t = m.DeclaringType;
                string method = m.Name;
                if (t.Name.StartsWith("<") && t.DeclaringType != null)
                {
                    if (!method.StartsWith("<"))
                        method = t.Name;
                    t = t.DeclaringType;
                }
                if (method.StartsWith("<"))
                    method = method.Substring(1, Math.Max(0, method.IndexOf('>') - 1));
                where = t.Name + "." + method;
            }
            Write("exception: " + e.GetType().Name + ": " + e.Message.Replace("\r", "").Replace('\n', ' ') + " at " + where);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null || !owner.Live)
                return null;
            var c = new Coroutine { owner = owner, root = routine, method = method };
            c.stack.Push(routine);
            coroutines.Add(c);
            Run(c);
            return c;
        }

        static void Run(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Report(e);
                    c.done = true;
                    return;
                }
                if (c.done)
                    return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count > 0)
                        continue;
                    c.done = true;
                    foreach (Coroutine w in coroutines.ToArray())
                        if (!w.done && w.wait == Coroutine.Wait.Other && ReferenceEquals(w.other, c))
                            Run(w);
                    return;
                }
                object y = top.Current;
                c.frame = frame;
                if (y is IEnumerator inner)
                {
                    c.stack.Push(inner);
                    continue;
                }
                if (y is Coroutine other)
                {
                    if (other.done)
                        continue;
                    c.wait = Coroutine.Wait.Other;
                    c.other = other;
                }
                else if (y is WaitForSeconds w)
                {
                    c.wait = Coroutine.Wait.Seconds;
                    c.until = now + w.seconds;
                }
                else
                    c.wait = y is WaitForEndOfFrame ? Coroutine.Wait.EndOfFrame : Coroutine.Wait.Frame;
                return;
            }
        }

        // yield null and WWW resume on the next frame, WaitForSeconds when scaled time has passed.
        static void Resume(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && (endOfFrame ? c.wait == Coroutine.Wait.EndOfFrame
                    : c.wait == Coroutine.Wait.Other ? c.other.done
                    : c.frame < frame && (c.wait == Coroutine.Wait.Frame || c.wait == Coroutine.Wait.Seconds && now + Eps >= c.until)))
                    Run(c);
            coroutines.RemoveAll(c => c.done);
        }

        // ---- physics ----

        static void Physics()
        {
            // Unlike Unity's 2D physics, bodies move by velocity alone, with no gravity, forces or
            // collision response. Every overlap is reported as a trigger message and never as
            // OnCollision. A pair with no Rigidbody2D on either side is reported too, where Unity
            // needs a body on at least one side.
            foreach (Component c in Sorted())
                if (c is Rigidbody2D r && r.Live)
                    r.transform.position += (Vector3)(r.velocity * FixedStep);
            Collider2D[] cs = Sorted().OfType<Collider2D>().Where(c => c.enabled && c.Live).ToArray();
            Rigidbody2D[] bodies = cs.Select(c => c.GetComponentInParent<Rigidbody2D>()).ToArray();
            Vector2[] centers = cs.Select(c => c.Center).ToArray(), halves = cs.Select(c => c.Half).ToArray();
            float[] radii = cs.Select(c => c.Radius).ToArray();
            var touching = new Dictionary<(int, int), (Collider2D, Collider2D)>();
            for (int i = 0; i < cs.Length; i++)
                for (int j = i + 1; j < cs.Length; j++)
                    if (Collider2D.Overlap(centers[i], halves[i], radii[i], centers[j], halves[j], radii[j])
                        && !ReferenceEquals(cs[i].go, cs[j].go) && (bodies[i] is null || !ReferenceEquals(bodies[i], bodies[j])))
                        touching[(Math.Min(cs[i].id, cs[j].id), Math.Max(cs[i].id, cs[j].id))] = (cs[i], cs[j]);
            var old = contacts;
            contacts = new Dictionary<(int, int), (Collider2D, Collider2D)>();
            foreach (var p in old)
                if (!touching.ContainsKey(p.Key))
                    Tell(p.Value, "OnTriggerExit2D");
            foreach (var p in touching)
            {
                var (a, b) = p.Value;
                if (a.enabled && a.Live && b.enabled && b.Live)
                {
                    contacts[p.Key] = p.Value;
                    Tell(p.Value, old.ContainsKey(p.Key) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
                }
                else if (old.ContainsKey(p.Key))
                    Tell(p.Value, "OnTriggerExit2D");
            }
        }

        static void Tell((Collider2D a, Collider2D b) pair, string message)
        {
            Send(pair.a.go, message, pair.b);
            Send(pair.b.go, message, pair.a);
        }

        static void Send(GameObject go, string message, Collider2D other)
        {
            if (!go.destroyed)
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour && !c.destroyed)
                        Call(c, message, 1, other);
        }
    }
}
