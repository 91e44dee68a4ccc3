/*
 * A gun button: Init stores its id and loads its icon from Resources; a click plays a sound and,
 * once Init has run, posts Change_Gun with that id.
 */
using UnityEngine;
using ObServerDispatcher;
using UnityEngine.UI;

public class ButtonChangeGunCtr : MonoBehaviour
{

    private string gunID;
    public Image imgIconGun;

    public void ClickButton_ToChange_Gun()
    {
        SoundManager.Instance.ChooseGun();
        if (gunID != null)
            this.PostEvent(EventID.Change_Gun, gunID);
    }

    public void Init(string id)
    {
        gunID = id;
        imgIconGun.sprite = Resources.Load<Sprite>("Icon/" + id);
        imgIconGun.SetNativeSize();
        imgIconGun.enabled = true;
    }
}
