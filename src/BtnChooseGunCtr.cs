/*
 * Opens the gun list when clicked and swaps its icon whenever Change_Gun announces a new gun.
 */
using UnityEngine;
using UnityEngine.UI;
using ObServerDispatcher;

public class BtnChooseGunCtr : MonoBehaviour {

    [SerializeField]
    Image imgIcon;

    public bool isActive;
    void Awake()
    {
        this.RegisterListener(EventID.Change_Gun, (sender, param) => CallBack_Event_ChangeGun(param));
    }

    public void EventClickButton()
    {
	    SoundManager.Instance.ButtonSound();
        this.PostEvent(EventID.Show_List_Gun);
    }

    void CallBack_Event_ChangeGun(object param)
    {
        // The payload is a string naming a sprite under Resources/Icon; if that sprite does not
        // exist the icon gets a null sprite.
        imgIcon.sprite = Resources.Load<Sprite>("Icon/" + (string)param);
    }
}
