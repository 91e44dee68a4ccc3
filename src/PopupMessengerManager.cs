/*
 * Shows a message popup when a Show_Popup_Messenger event arrives and hides it from Set_Out with a
 * button sound.
 */
using UnityEngine;
using UnityEngine.UI;
using ObServerDispatcher;

public class PopupMessengerManager : MonoBehaviour {

    [SerializeField]
    GameObject bg;

    [SerializeField]
    GameObject cont;

    [SerializeField]
    Text txtCont;

    void Start()
    {
        this.RegisterListener(EventID.Show_Popup_Messenger, (sender, param) => CallBack_Event_ShowPopup(param));
    }

    void CallBack_Event_ShowPopup (object param)
    {
        // The event parameter must be a string; any other type makes this cast throw.
        txtCont.text = (string)param;

        bg.SetActive(true);

        cont.SetActive(true);
    }

    public void Set_Out()
    {
        SoundManager.Instance.ButtonSound();

        bg.SetActive(false);

        cont.SetActive(false);
    }
}
