// Stand-ins for Unity's asset classes Sprite, Texture, Texture2D, Material, TextAsset, AudioClip
// (engine stand-in; not Unity's code). Art and sound are blank placeholders that only carry a name.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { name = texture.name }; }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture { }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1);
    }

    public class TextAsset : Object
    {
        public string text;

        public TextAsset(string text) { this.text = text; }
    }

    public class AudioClip : Object { }
}
