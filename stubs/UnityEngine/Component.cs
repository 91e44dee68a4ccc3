// Stand-ins for Unity's UnityEngine.Component and Behaviour (engine stand-in; not Unity's code).
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }

        public Transform transform { get { return go.transform; } }

        public override string name { get { return go.name; } set { go.name = value; } }

        internal bool Live { get { return !destroyed && go.Live; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }

        public T[] GetComponents<T>() { return go.GetComponents<T>(); }

        public T GetComponentInChildren<T>(bool includeInactive = false) { return go.GetComponentInChildren<T>(includeInactive); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }

        public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
    }

    // Awake, OnEnable, OnDisable and OnDestroy are sent to every Behaviour that declares them.
    public class Behaviour : Component
    {
        internal bool isEnabled = true, awake, enabledCalled;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (value)
                    EngineHost.Wake(this);
                else if (enabledCalled)
                {
                    enabledCalled = false;
                    EngineHost.Call(this, "OnDisable");
                }
            }
        }
    }
}
