/*
 * Switches between the character and equip views from a toggle, at Start and on each call, by
 * posting the matching event. Each view has its own one-time hint image tracked by a PlayerPrefs
 * key.
 */
using UnityEngine;
using UnityEngine.UI;
using ObServerDispatcher;

public class Toggle_Show_Equip_Char_Manager : MonoBehaviour
{
    [SerializeField]
    Toggle toggleChar;

    [SerializeField]
    Image TurCharacter;

    [SerializeField]
    Image TurShop;
    // Use this for initialization
    void Start ()
    {
        Change_Value();
    }

    public void Change_Value()
    {
        SoundManager.Instance.ButtonSound();
        if (toggleChar.isOn == true)
        {
            this.PostEvent(EventID.Show_UI_Character);
            // Uses the same once-only rule as turS below. A saved key hides the hint; a first
            // visit under "vi" shows it and saves the key at once, so it appears only that one
            // time.
            if (PlayerPrefs.HasKey("turC"))
            {
                TurCharacter.enabled = false;
            }
            else if (Manager.Instance.strLanguage == "vi")
            {
                TurCharacter.enabled = true;
                PlayerPrefs.SetInt("turC", 1);
                PlayerPrefs.Save();
            }
        }
        else
        {
            this.PostEvent(EventID.Show_UI_Equip);
            if (PlayerPrefs.HasKey("turS"))
            {
                TurShop.enabled = false;
            }
            else if (Manager.Instance.strLanguage == "vi")
            {
                TurShop.enabled = true;
                PlayerPrefs.SetInt("turS", 1);
                PlayerPrefs.Save();
            }
        }
    }
}
