using System;
using UnityEngine;

namespace ObServerDispatcher
{
    /// <summary>
    /// Lets any MonoBehaviour use the event bus as this.RegisterListener / this.PostEvent /
    /// this.RemoveListener; the caller is passed on as the sender.
    /// </summary>
    public static class ObDispatcherExtension
    {
        public static void RegisterListener(this MonoBehaviour listener, EventID id, Action<Component, object> callback)
        {
            ObServer.Instance.RegisterListener(id, callback);
        }

        public static void PostEvent(this MonoBehaviour sender, EventID id, object param)
        {
            ObServer.Instance.PostEvent(id, sender, param);
        }

        public static void PostEvent(this MonoBehaviour sender, EventID id)
        {
            ObServer.Instance.PostEvent(id, sender, null);
        }

        public static void RemoveListener(this MonoBehaviour listener, EventID id, Action<Component, object> callback)
        {
            ObServer.Instance.RemoveListener(id, callback);
        }
    }
}
