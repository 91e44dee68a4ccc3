/*
 * Switches the shop between its character view and its equipment view, keeping exactly one of them
 * active in response to the two show events.
 */
using UnityEngine;
using ObServerDispatcher;

public class UI_ShowContent_Equip_Shop_Manager : MonoBehaviour {

    [SerializeField]
    GameObject ui_Equip;
    [SerializeField]
    GameObject ui_Char;

    void Awake()
    {
        this.RegisterListener(EventID.Show_UI_Character, (sender, param) => CallBack_Show_UI_Character());
        this.RegisterListener(EventID.Show_UI_Equip, (sender, param) => CallBack_Show_UI_Equip());
    }

    void CallBack_Show_UI_Character()
    {
        // The other view is turned off first, so both are never active together.
        ui_Equip.SetActive(false);
        ui_Char.SetActive(true);
    }

    void CallBack_Show_UI_Equip()
    {
        ui_Char.SetActive(false);
        ui_Equip.SetActive(true);
    }
}
