using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    // Boot (build index 0): the objects kept across scenes; each keeps itself with DontDestroyOnLoad in its Awake.
    public static class BootScene
    {
        public static void Build()
        {
            Editor.Obj("Manager").AddComponent<Manager>().strLanguage = Launcher.Language;

            GameObject sound = Editor.Obj("SoundManager");
            sound.AddComponent<AudioSource>();
            SoundManager sm = sound.AddComponent<SoundManager>();
            foreach (FieldInfo f in typeof(SoundManager).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (f.FieldType == typeof(AudioClip)) f.SetValue(sm, Editor.Clip(f.Name));
            }

            // CheckScene sits on the music object, so its Start and OnLevelWasLoaded run on the kept object.
            GameObject music = Editor.Obj("MusicManager");
            music.AddComponent<AudioSource>();
            MusicManager mm = music.AddComponent<MusicManager>();
            Editor.Set(mm, "menu", new[] { Editor.Clip("menuMusic") });
            Editor.Set(mm, "inGame", new[] { Editor.Clip("inGameMusic") });
            music.AddComponent<CheckScene>();

            Shop();
            Editor.Obj("NetWork").AddComponent<NetWork>();
            Dialog();
            Editor.Obj("Immortal").AddComponent<Immortal>();
            Editor.Obj("InterstitialAds").AddComponent<InterstitialAds>();
            Editor.Obj("AdsController").AddComponent<AdsController>();
        }

        // The shop panel: tabs (child 1 is SMS) and contents named alike, "Exchange/Text", "Video/VideoButton/Text".
        static void Shop()
        {
            GameObject root = Editor.Obj("MoneyShop");
            MoneyShop ms = root.AddComponent<MoneyShop>();
            GameObject shop = Editor.Inactive(Editor.Obj("Shop", root));
            GameObject tabs = Editor.Obj("Tabs", shop);
            GameObject contents = Editor.Obj("Contents", shop);
            Editor.Set(ms, "shop", shop);
            Editor.Set(ms, "tabs", tabs);
            Editor.Set(ms, "contents", contents);
            Editor.Set(ms, "goldText", Editor.Text("Gold", shop));
            Editor.Set(ms, "diamondText", Editor.Text("Diamond", shop));
            Editor.Set(ms, "tabOn", Editor.Sprite("UI/tabOn"));
            Editor.Set(ms, "tabOff", Editor.Sprite("UI/tabOff"));
            Editor.Text("Text", Editor.Button("Close", shop, ms.CloseShop).gameObject, "X");

            string[] names = { "IAP", "SMS", "Exchange", "Video" };
            string[] labels = { "$", "SMS", "", "VIDEO" };
            for (int i = 0; i < names.Length; i++)
            {
                GameObject tab = Editor.Button(names[i], tabs).gameObject;
                tab.GetComponent<Button>().onClick.AddListener(() => ms.ChooseTab(tab));
                Editor.Text("Text", tab, labels[i]);
                Editor.Obj(names[i], contents);
            }
            Transform c = contents.transform;
            string[] items = { "200 / $0.99", "600 / $2.99", "1000 / $4.99" };
            for (int i = 0; i < 3; i++)
            {
                int index = i;
                GameObject b = Editor.Button("Item" + (2 * i + 1), c.GetChild(0).gameObject, () => ms.BuyItem(index)).gameObject;
                Editor.Text("Text", b, items[i]);
            }
            foreach (string amount in new[] { "5", "10", "20" })
            {
                GameObject b = Editor.Button("Sms" + amount, c.GetChild(1).gameObject, () => ms.ClickSMS(amount)).gameObject;
                Editor.Text("Text", b, amount + "0 / SMS " + amount + "K");
            }
            foreach (string amount in new[] { "10", "50", "100" })
            {
                GameObject b = Editor.Button("Diamond" + amount, c.GetChild(2).gameObject, () => ms.Exchange(amount)).gameObject;
                Editor.Text("Text", b, amount + " / " + amount + "00");
            }
            Editor.Text("Text", Editor.Button("VideoButton", c.GetChild(3).gameObject, ms.VideoButton).gameObject);
        }

        // The dialog: title, message, OK and Cancel with their labels (MessageBox adds their listeners), loading.
        static void Dialog()
        {
            GameObject root = Editor.Obj("MessageBox");
            MessageBox mb = root.AddComponent<MessageBox>();
            GameObject dialog = Editor.Inactive(Editor.Obj("Dialog", root));
            Editor.Set(mb, "dialog", dialog);
            Editor.Set(mb, "txtTitle", Editor.Text("Title", dialog));
            Editor.Set(mb, "txtMessage", Editor.Text("Message", dialog));
            Button ok = Editor.Button("Ok", dialog);
            Button cancel = Editor.Button("Cancel", dialog);
            Editor.Set(mb, "btnOk", ok);
            Editor.Set(mb, "btnCancel", cancel);
            Editor.Set(mb, "txtOk", Editor.Text("Text", ok.gameObject));
            Editor.Set(mb, "txtCancel", Editor.Text("Text", cancel.gameObject));
            Editor.Set(mb, "loading", Editor.Inactive(Editor.Text("Loading", root, "...").gameObject));
        }
    }
}
