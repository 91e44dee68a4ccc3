using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    // The player's commands: click, toggle, touch, drag, release, key escape, wait, scene, show.
    public static class Commands
    {
        public static void Run(string line)
        {
            string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return;
            try
            {
                switch (w[0])
                {
                    case "click": Click(Arg(w, 1)); break;
                    case "toggle": Toggle(Arg(w, 1), Arg(w, 2)); break;
                    case "touch": Input.TouchDown(new Vector2(Num(w, 1), Num(w, 2))); EngineHost.Step(); break;
                    case "drag": Input.TouchMove(new Vector2(Num(w, 1), Num(w, 2))); EngineHost.Step(); break;
                    case "release": Input.TouchUp(); EngineHost.Step(); EngineHost.Step(); break;
                    case "key":
                        if (Arg(w, 1) != "escape") throw new ArgumentException("unknown key '" + w[1] + "'");
                        Input.KeyUp(KeyCode.Escape); EngineHost.Step(); break;
                    case "wait": EngineHost.Run(Num(w, 1)); break;
                    case "scene": SceneManager.LoadScene(Arg(w, 1)); EngineHost.Step(); break;
                    case "show": Show(w.Length > 1 ? w[1] : null); break;
                    default: throw new ArgumentException("unknown command '" + w[0] + "'");
                }
            }
            catch (Exception e)
            {
                EngineHost.Write("error: " + e.Message);
            }
        }

        static string Arg(string[] w, int i)
        {
            if (w.Length <= i) throw new ArgumentException("'" + w[0] + "' needs more arguments");
            return w[i];
        }

        static float Num(string[] w, int i)
        {
            return float.Parse(Arg(w, i), CultureInfo.InvariantCulture);
        }

        static GameObject Find(string path)
        {
            string[] names = path.Split('/');
            GameObject go = EngineHost.Find(names[0]);
            for (int i = 1; i < names.Length && go != null; i++) go = Child(go.transform, names[i]);
            if (go == null) throw new ArgumentException("no object at '" + path + "'");
            if (!go.activeInHierarchy) throw new ArgumentException("'" + path + "' is not active");
            return go;
        }

        // "Name#n" is the n-th child of that name (rows made from one prefab share it); "Name" the first.
        static GameObject Child(Transform t, string name)
        {
            int n = 1, hash = name.LastIndexOf('#');
            if (hash > 0 && int.TryParse(name.Substring(hash + 1), out int k))
            {
                n = k;
                name = name.Substring(0, hash);
            }
            foreach (Transform c in t)
            {
                if (c.name == name && --n == 0) return c.gameObject;
            }
            return null;
        }

        static void Click(string path)
        {
            Button b = Find(path).GetComponent<Button>();
            if (b == null) throw new ArgumentException("'" + path + "' is not a button");
            if (!b.enabled || !b.interactable) throw new ArgumentException("'" + path + "' is not interactable");
            b.onClick.Invoke();
            EngineHost.Step();
        }

        static void Toggle(string path, string state)
        {
            UnityEngine.UI.Toggle t = Find(path).GetComponent<UnityEngine.UI.Toggle>();
            if (t == null) throw new ArgumentException("'" + path + "' is not a toggle");
            if (state != "on" && state != "off") throw new ArgumentException("toggle takes on or off");
            t.isOn = state == "on";
            EngineHost.Step();
        }

        static void Show(string path)
        {
            if (path != null) Print(Find(path).transform, path, 0);
            else foreach (GameObject root in EngineHost.RootObjects()) if (root.activeSelf) Print(root.transform, root.name, 0);
            PlayerProfile p = Manager.Instance.playerProfile;
            EngineHost.Write("gold: " + p.gold + "  diamonds: " + p.diamond);
        }

        static void Print(Transform t, string label, int depth)
        {
            StringBuilder s = new StringBuilder(new string(' ', depth * 2)).Append(label);
            Text text = t.GetComponent<Text>();
            if (text != null && text.enabled) s.Append(" \"").Append(text.text).Append('"');
            TextMesh mesh = t.GetComponent<TextMesh>();
            Renderer meshRenderer = t.GetComponent<Renderer>();
            if (mesh != null && (meshRenderer == null || meshRenderer.enabled)) s.Append(" \"").Append(mesh.text).Append('"');
            Image image = t.GetComponent<Image>();
            if (image != null && image.enabled && image.sprite != null) s.Append(" [").Append(image.sprite.name).Append(']');
            if (image != null && image.enabled && image.fillAmount < 1f) s.Append(" fill=").Append(image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
            SpriteRenderer sr = t.GetComponent<SpriteRenderer>();
            if (sr != null && sr.enabled && sr.sprite != null && sr.color.a > 0f) s.Append(" [").Append(sr.sprite.name).Append(']');
            UnityEngine.UI.Toggle toggle = t.GetComponent<UnityEngine.UI.Toggle>();
            if (toggle != null) s.Append(toggle.isOn ? " (on)" : " (off)");
            if (t.GetComponent<Collider2D>() != null)
                s.Append(" at ").Append(t.position.x.ToString("0.0", CultureInfo.InvariantCulture)).Append(',').Append(t.position.y.ToString("0.0", CultureInfo.InvariantCulture));
            Button button = t.GetComponent<Button>();
            if (button != null && (!button.enabled || !button.interactable)) s.Append(" (disabled)");
            EngineHost.Write(s.ToString());
            foreach (Transform c in t)
            {
                if (c.gameObject.activeSelf) Print(c, c.name, depth + 1);
            }
        }
    }
}
