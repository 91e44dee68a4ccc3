// Stand-ins for Unity's UnityEngine.Input, Touch, TouchPhase, KeyCode and Camera (engine stand-in; not Unity's
// code). The host feeds one touch and key releases; each queued touch change shows on the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { Escape = 27 }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly Queue<(TouchPhase phase, Vector2 position)> queue = new Queue<(TouchPhase, Vector2)>();
        static HashSet<KeyCode> keys = new HashSet<KeyCode>(), next = new HashSet<KeyCode>();
        static bool down;
        static Touch touch;

        public static int touchCount { get { return down ? 1 : 0; } }

        public static Touch GetTouch(int index) { return touch; }

        public static bool GetKeyUp(KeyCode key) { return keys.Contains(key); }

        public static void TouchDown(Vector2 worldPos) { queue.Enqueue((TouchPhase.Began, worldPos)); }

        public static void TouchMove(Vector2 worldPos) { queue.Enqueue((TouchPhase.Moved, worldPos)); }

        public static void TouchUp() { queue.Enqueue((TouchPhase.Ended, default)); }

        // The system cancels the touch (a call, a system gesture).
        public static void TouchCancel() { queue.Enqueue((TouchPhase.Canceled, default)); }

        public static void KeyUp(KeyCode key) { next.Add(key); }

        internal static void NextFrame()
        {
            if (down)
            {
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                    down = false;
                else
                    touch.phase = TouchPhase.Stationary;
            }
            if (queue.Count > 0)
            {
                var (phase, position) = queue.Dequeue();
                if (phase == TouchPhase.Began)
                {
                    down = true;
                    touch.position = position;
                }
                else if (phase == TouchPhase.Moved)
                    touch.position = position;
                if (down)
                    touch.phase = phase;
            }
            keys = next;
            next = new HashSet<KeyCode>();
        }

        internal static void Clear()
        {
            queue.Clear();
            keys.Clear();
            next.Clear();
            down = false;
        }
    }

    public class Camera : Behaviour
    {
        // The first active, enabled camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (Component c in EngineHost.Sorted())
                    if (c is Camera cam && cam.enabled && cam.Live && cam.go.tag == "MainCamera")
                        return cam;
                return null;
            }
        }

        // The stand-in's screen is measured in world units.
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }
}
