/*
 * Switches the equipment screen between the shop list and the bought list from a toggle. It also
 * shows a one-time hint image the first time the bought list opens under the "vi" language
 * setting.
 */
using UnityEngine;
using UnityEngine.UI;
using ObServerDispatcher;

public class Toggle_Shop_WareHouse_Ctrl : MonoBehaviour
{
    [SerializeField]
    Toggle toggleShop;

    [SerializeField]
    Image TurBought;

    // Use this for initialization
    void Start ()
    {
        // Applies the toggle state again whenever the equip UI is shown, and once at Start; each
        // call also plays the button sound.
        this.RegisterListener(EventID.Show_UI_Equip, (sender, param) => ChangeValue());
        ChangeValue();
    }

    public void ChangeValue()
    {
        SoundManager.Instance.ButtonSound();
        if (toggleShop.isOn == true)
        {
            this.PostEvent(EventID.Show_List_Item_Shop);
        }
        else
        {
            this.PostEvent(EventID.Show_List_Item_Bought);
            // The turB key marks the hint as seen. If the key exists the image is hidden; if it is
            // absent under "vi" the image is shown and the key is saved. Under other languages
            // with no key, the image is left as it is.
            if (PlayerPrefs.HasKey("turB"))
            {
                TurBought.enabled = false;
            }
            else if (Manager.Instance.strLanguage == "vi")
            {
                TurBought.enabled = true;
                PlayerPrefs.SetInt("turB", 1);
                PlayerPrefs.Save();
            }
            
        }
    }
}
