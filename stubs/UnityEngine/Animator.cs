// Stand-in for Unity's UnityEngine.Animator and RuntimeAnimatorController (engine stand-in; not Unity's code).
//
// A controller is a list of clips that the host writes:
//   var ctrl = new RuntimeAnimatorController();
//   ctrl.AddClip("fire1", 0.2f, loop: true).WhenBool("gun1", true).WhenInt("run", 1).Event(0.1f, "InitBullet", "bullet1");
//   ctrl.AddClip("attack", 0.5f, loop: false).OnTrigger("attack").Event(0.3f, "Event_Anim_Attack");
//   ctrl.AddClip("status", 1f, false).OnEnable().Event(0.9f, "SetInvisible");
//   animator.runtimeAnimatorController = ctrl;
// Rules (the engine calls Tick once a frame, after LateUpdate, on each active and enabled Animator):
// - Trigger clip: starts from 0 when its trigger is set; the trigger is consumed. A trigger that no clip waits for
//   stays set, as in Unity.
// - Condition clip (WhenBool/WhenInt, all ANDed; a clip with no condition, trigger or OnEnable is a default clip that
//   always holds): plays while its conditions hold and stops when they no longer do. Of the condition clips that
//   hold, the one with the most conditions plays (ties: the first added); a change of that choice switches clips.
//   A condition clip takes over when nothing plays, when the playing trigger/OnEnable clip has finished, or when
//   that clip loops; a playing non-looping trigger/OnEnable clip is never cut short by a condition clip.
// - OnEnable clip: starts from 0 whenever the animator or its GameObject becomes enabled, and when a controller is
//   assigned; otherwise nothing plays then.
// - The playing clip advances by deltaTime * speed. Each event it passes (time 0 included when the clip starts)
//   calls EngineHost.SendMessage(gameObject, method, argument), in time order. A looping clip wraps and fires its
//   events on every loop; a non-looping clip stops at its end and stays finished until it is started again.
//   Firing stops for this frame when an event handler restarts the clip or disables the animator or its object.
// Parameters and the play state are runtime state: Instantiate does not copy them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        internal readonly List<Clip> clips = new List<Clip>();

        public Clip AddClip(string name, float length, bool loop)
        {
            Clip c = new Clip { name = name, length = length, loop = loop };
            clips.Add(c);
            return c;
        }

        public class Clip
        {
            public string name;
            public float length;
            public bool loop;
            internal string trigger;
            internal bool onEnable;
            internal readonly List<Func<Animator, bool>> conditions = new List<Func<Animator, bool>>();
            internal readonly List<(float time, string method, object arg)> events = new List<(float, string, object)>();

            public Clip WhenBool(string parameter, bool value) { conditions.Add(a => a.GetBool(parameter) == value); return this; }
            public Clip WhenInt(string parameter, int value) { conditions.Add(a => a.GetInteger(parameter) == value); return this; }
            public Clip OnTrigger(string parameter) { trigger = parameter; return this; }
            public Clip OnEnable() { onEnable = true; return this; }

            public Clip Event(float time, string method, object arg = null)
            {
                int i = events.FindIndex(e => e.time > time);
                events.Insert(i < 0 ? events.Count : i, (time, method, arg));
                return this;
            }

            internal bool ByCondition { get { return trigger == null && !onEnable; } }
        }
    }

    public class Animator : Behaviour
    {
        public float speed = 1;

        RuntimeAnimatorController controller;

        [NonSerialized] Dictionary<string, bool> bools = new Dictionary<string, bool>();
        [NonSerialized] Dictionary<string, int> ints = new Dictionary<string, int>();
        [NonSerialized] HashSet<string> triggers = new HashSet<string>();
        [NonSerialized] RuntimeAnimatorController.Clip current;
        [NonSerialized] float time;
        [NonSerialized] bool finished, fresh;
        [NonSerialized] int run;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return controller; }
            set { controller = value; OnEnable(); }
        }

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
        public void SetInteger(string name, int value) { ints[name] = value; }
        public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }
        public void SetTrigger(string name) { triggers.Add(name); }

        void OnEnable()
        {
            current = null;
            if (controller != null)
                Play(controller.clips.Find(c => c.onEnable));
        }

        void Play(RuntimeAnimatorController.Clip clip)
        {
            current = clip;
            time = 0;
            finished = false;
            fresh = true;
            run++;
        }

        internal void Tick(float deltaTime)
        {
            if (controller == null)
                return;
            Choose();
            if (current == null || finished)
                return;
            RuntimeAnimatorController.Clip clip = current;
            float to = time + Math.Max(0, deltaTime * speed);
            bool first = fresh;
            fresh = false;
            while (true)
            {
                if (!Fire(time, Math.Min(to, clip.length), first))
                    return;
                if (to < clip.length)
                {
                    time = to;
                    return;
                }
                if (!clip.loop || clip.length <= 0)
                {
                    time = clip.length;
                    finished = !clip.loop;
                    return;
                }
                to -= clip.length;
                time = 0;
                first = true;
            }
        }

        void Choose()
        {
            foreach (RuntimeAnimatorController.Clip c in controller.clips)
                if (c.trigger != null && triggers.Remove(c.trigger))
                {
                    Play(c);
                    return;
                }
            RuntimeAnimatorController.Clip best = null;
            foreach (RuntimeAnimatorController.Clip c in controller.clips)
                if (c.ByCondition && c.conditions.TrueForAll(t => t(this)) && (best == null || c.conditions.Count > best.conditions.Count))
                    best = c;
            if (current != null && current.ByCondition)
            {
                if (best != current)
                {
                    current = null;
                    if (best != null)
                        Play(best);
                }
            }
            else if (best != null && (current == null || finished || current.loop))
                Play(best);
        }

        bool Fire(float from, float to, bool includeFrom)
        {
            int r = run;
            foreach (var e in current.events)
            {
                if (e.time > to)
                    break;
                if (e.time < from || (e.time == from && !includeFrom))
                    continue;
                EngineHost.SendMessage(gameObject, e.method, e.arg);
                if (run != r || !enabled || !gameObject.activeInHierarchy)
                    return false;
            }
            return true;
        }
    }
}
