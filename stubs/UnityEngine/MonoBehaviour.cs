// Stand-ins for Unity's UnityEngine.MonoBehaviour, Coroutine, YieldInstruction, WaitForSeconds and
// WaitForEndOfFrame (engine stand-in; not Unity's code). The engine loop is in EngineHost.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started, queued;

        public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine, null); }

        public Coroutine StartCoroutine(string methodName)
        {
            return go.Live ? EngineHost.StartCoroutine(this, EngineHost.Call(this, methodName) as IEnumerator, methodName) : null;
        }

        public void StopCoroutine(string methodName) { Stop(c => c.method == methodName); }

        public void StopCoroutine(IEnumerator routine) { Stop(c => ReferenceEquals(c.root, routine)); }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
                routine.done = true;
        }

        public void StopAllCoroutines() { Stop(c => true); }

        void Stop(System.Predicate<Coroutine> match)
        {
            foreach (Coroutine c in EngineHost.coroutines)
                if (ReferenceEquals(c.owner, this) && match(c))
                    c.done = true;
        }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineHost.invokes.Add(new Invocation { owner = this, method = methodName, due = EngineHost.now + time, repeat = repeatRate });
        }

        public void CancelInvoke() { CancelInvoke(null); }

        public void CancelInvoke(string methodName)
        {
            foreach (Invocation i in EngineHost.invokes)
                if (ReferenceEquals(i.owner, this) && (methodName == null || i.method == methodName))
                    i.done = true;
        }

        public static void print(object message) { Debug.Log(message); }
    }

    internal class Invocation
    {
        internal MonoBehaviour owner;
        internal string method;
        internal double due;
        internal float repeat;
        internal bool done;
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { Frame, Seconds, EndOfFrame, Other }

        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Wait wait;
        internal double until;
        internal Coroutine other;
        internal int frame;
        internal bool done;
    }
}
