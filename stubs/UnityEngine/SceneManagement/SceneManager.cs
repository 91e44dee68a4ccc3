// Stand-ins for Unity's UnityEngine.SceneManagement.SceneManager and Scene (engine stand-in; not Unity's code).
// The host registers each scene with a builder that creates its objects.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }

        public string name { get; }

        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        static readonly List<(string name, int index, Action build)> scenes = new List<(string, int, Action)>();
        static Scene active;
        static object pending;
        static bool loading;

        public static void Register(string name, int buildIndex, Action build)
        {
            scenes.RemoveAll(s => s.name == name);
            scenes.Add((name, buildIndex, build));
        }

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(string sceneName) { Request(sceneName); }

        public static void LoadScene(int sceneBuildIndex) { Request(sceneBuildIndex); }

        // During a frame (or a load) the load happens at the end of the frame, as in Unity.
        static void Request(object scene)
        {
            // Outside a frame the load runs at once, before LoadScene returns; Unity's LoadScene
            // always finishes the load in a later frame.
            if (EngineHost.inFrame || loading)
                pending = scene;
            else
                Load(scene);
        }

        internal static void LoadPending()
        {
            object scene = pending;
            pending = null;
            if (scene != null)
                Load(scene);
        }

        static void Load(object scene)
        {
            int i = scenes.FindIndex(s => scene is string n ? s.name == n : s.index == (int)scene);
            if (i < 0)
            {
                EngineHost.Write("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            loading = true;
            try
            {
                EngineHost.Unload();
                active = new Scene(scenes[i].name, scenes[i].index);
                EngineHost.Build(scenes[i].build, scenes[i].index);
            }
            finally
            {
                loading = false;
            }
        }

        internal static void Clear()
        {
            scenes.Clear();
            active = default;
            pending = null;
        }
    }
}
