// Stand-ins for Unity's UnityEngine.Time, Application, Handheld, Screen, SleepTimeout, Debug and SerializeField
// (engine stand-in; not Unity's code). What the device would do is written to EngineHost.Output.
using System;
using System.Globalization;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)EngineHost.now; } }

        public static float deltaTime { get; internal set; } = EngineHost.FixedStep;

        public static float timeScale { get; set; } = 1;
    }

    public static class Application
    {
        public static int loadedLevel { get { return SceneManager.GetActiveScene().buildIndex; } }

        public static void Quit()
        {
            // Unity's player closes the application here; this stub only sets QuitRequested and
            // writes a line, and Step goes on running frames.
            EngineHost.QuitRequested = true;
            EngineHost.Write("quit");
        }

        public static void OpenURL(string url) { EngineHost.Write("open url: " + url); }
    }

    public static class Handheld
    {
        public static void Vibrate() { EngineHost.Write("vibrate"); }
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; } = -2;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            EngineHost.Write(message == null ? "Null" : Convert.ToString(message, CultureInfo.InvariantCulture));
        }
    }

    public sealed class SerializeField : Attribute { }
}
