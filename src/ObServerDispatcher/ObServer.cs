/*
 * Routes game events by EventID to callbacks that take a sender Component and an object payload. A
 * single instance is created on first use of Instance. Callers add callbacks with
 * RegisterListener, PostEvent runs every callback under that ID in registration order, and
 * RemoveListener drops one. A list that becomes empty is removed from the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ObServerDispatcher
{
    public class ObServer : MonoBehaviour
    {
        /// <summary>
        /// Unity's overloaded null check also treats a destroyed instance as null, so Instance
        /// builds a replacement in that case. The setter ignores assignments.
        /// </summary>
        public static ObServer This;
        private Dictionary<EventID, List<System.Action<Component, object>>> listener = new Dictionary<EventID, List<System.Action<Component, object>>>();

        public static ObServer Instance
        {
            get
            {
                if (This == null)
                {
                    This = new GameObject { name = "Observer-Dispatcher" }.AddComponent<ObServer>();
                }
                return This;
            }
            set
            {
            }
        }

        public void RegisterListener(EventID ev, System.Action<Component, object> callback)
        {
            // A delegate equal to one already listed (same method and target) is logged and not
            // added a second time.
            if (listener.ContainsKey(ev))
            {
                List<System.Action<Component, object>> l = new List<System.Action<Component, object>>();
                listener.TryGetValue(ev, out l);
                if (l.Contains(callback))
                {
                    print("callback early added: " + callback.Method.Name);
                }
                else listener[ev].Add(callback);
            }
            else
            {
                List<System.Action<Component, object>> lc = new List<System.Action<Component, object>>();
                lc.Add(callback);
                listener.Add(ev, lc);
            }
        }

        public void PostEvent(EventID ev, Component sender, object param)
        {
            List<System.Action<Component, object>> matchListenerList = new List<System.Action<Component, object>>();
            if (listener.TryGetValue(ev, out matchListenerList))
            {

                // The loop runs over a copy, so a callback that removes listeners, or the removal
                // in the catch, does not break it. A callback that throws is silently
                // unsubscribed, and the remaining callbacks still run.
                foreach (var listenerCallback in matchListenerList.ToArray())
                {
                    try
                    {
                        listenerCallback(sender, param);
                    }
                    catch
                    {
                        matchListenerList.Remove(listenerCallback);
                        if (matchListenerList.Count == 0)
                        {
                            listener.Remove(ev);
                        }
                    }
                }
            }
        }

        public void RemoveListener(EventID ev, System.Action<Component, object> callback)
        {
            try
            {
                List<System.Action<Component, object>> listenerList = new List<System.Action<Component, object>>();
                if (listener.TryGetValue(ev, out listenerList) && listenerList.Contains(callback))
                {
                    listenerList.Remove(callback);
                    if (listenerList.Count == 0) listener.Remove(ev);
                }
            }
            catch (System.Exception ex)
            {
                print(ex.Message);
            }
        }
    }
}
