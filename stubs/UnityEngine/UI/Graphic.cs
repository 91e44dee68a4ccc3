// Stand-ins for Unity's UnityEngine.UI.Graphic, Image and Text (engine stand-in; not Unity's code).
// Nothing is drawn; they keep what the scripts set.
using System;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1);

        public void SetNativeSize() { }
    }

    public class Image : Graphic
    {
        public Sprite sprite;

        float fill = 1;

        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }
}
