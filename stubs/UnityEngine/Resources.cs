// Stand-in for Unity's UnityEngine.Resources (engine stand-in; not Unity's code).
// A TextAsset is read from <program folder>/Resources/<path>.json (or .txt), null when there is no such file;
// any other asset (Sprite, Texture2D, AudioClip...) is a blank placeholder named after its path.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T).IsAssignableFrom(typeof(TextAsset)))
                return (T)Load(path);
            T asset = (T)Activator.CreateInstance(typeof(T));
            asset.name = path;
            return asset;
        }

        public static Object Load(string path)
        {
            foreach (string ext in new[] { ".json", ".txt" })
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                if (File.Exists(file))
                    return new TextAsset(File.ReadAllText(file)) { name = path };
            }
            return null;
        }
    }
}
