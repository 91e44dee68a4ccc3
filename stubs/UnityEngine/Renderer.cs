// Stand-ins for Unity's UnityEngine.Renderer, SpriteRenderer, TrailRenderer and TextMesh
// (engine stand-in; not Unity's code). Nothing is drawn; they keep what the scripts set.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;

        [NonSerialized]
        Material instance;

        // Each renderer gets its own material on first use, as in Unity.
        public Material material { get { return instance ?? (instance = new Material()); } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
    }

    public class TrailRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = new Color(1, 1, 1);
    }
}
