/*
 * Shows how many of the player's guns are active out of six. The count is taken from the profile
 * once at Start, then moves by one on each Take_Item or Remove_Item event.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using ObServerDispatcher;

public class Text_Show_Item_Selected : MonoBehaviour
{
    /// <summary>
    /// Running count. After the Start tally it changes only through the events and is never read
    /// from the profile again.
    /// </summary>
    public int selected = 0;
    [SerializeField]
    private Text txt_numberSelect;
    public static Text_Show_Item_Selected This;
    private List<UserGun> list_usergun;
    void Awake ()
    {
        this.RegisterListener(EventID.Take_Item, (sender, param) => CallBack_TakeItem());
        this.RegisterListener(EventID.Remove_Item, (sender, param) => CallBack_RemoveItem());
    }

    void Start ()
    {
        list_usergun = Manager.Instance.playerProfile.userGuns;
        foreach (UserGun usergun in list_usergun)
        {
            if (usergun.isActive == true)
            {
                selected++;
            }
        }
        // Exactly six turns the label green; any other count, including one above six, shows
        // white.
        if (selected == 6)
        {
            txt_numberSelect.text = "<color=#1DFF00FF>" + selected.ToString() +" /6</color>";
        }
        else
        {
            txt_numberSelect.text = "<color=#FFFFFFFF>" + selected.ToString() + "/6</color>";
        }     
        // A second instance destroys only this component, not its GameObject.
        if (This == null)
        {
            This = this;

        }
        else Destroy(this);
    }

    void CallBack_TakeItem()
    {
        selected += 1;
        if (selected == 6)
        {
            txt_numberSelect.text = "<color=#1DFF00FF>" + selected.ToString() + " /6</color>" ;
        }
        else
        {
            txt_numberSelect.text = "<color=#FFFFFFFF>" + selected.ToString() + "/6</color>";
        }
    }
    void CallBack_RemoveItem()
    {
        selected -= 1;

        // Writes the count without a color tag, so after a removal the label shows the Text
        // component's own color.
        txt_numberSelect.text =  selected.ToString() + "/6";

    }
}
