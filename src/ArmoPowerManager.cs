/*
 * Shows a character's defence level when its icon is clicked, and opens the buy table from its buy
 * button. The click handler caches the user and static character records that ClickButton later
 * reads, so ClickButton depends on an earlier Show_Infor_Character event. For an unowned character
 * it shows the static defend value with an empty bar, and buying is disabled.
 */
using ObServerDispatcher;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ArmoPowerManager : MonoBehaviour
{

    [SerializeField]
    private Image imgFill;
    [SerializeField]
    private Text number;
    [SerializeField]
    private Button btnBuyMore;
    private string char_id;
    private UserChar user_char;
    private Character static_char;

    void Awake()
    {
        this.RegisterListener(EventID.Show_Infor_Character, (sender, param) => CallBack_Event_Click_Icon_Character(param));
    }
    void CallBack_Event_Click_Icon_Character(object param)
    {
        string param_test = (string)param;


        user_char = Manager.Instance.GetUserCharByID(param_test);
        static_char = Manager.Instance.GetStaticCharacterByID(param_test);
        if (user_char == null)
        {
            int defend = static_char.defend;
            imgFill.fillAmount = 0.0f;
            number.text = defend.ToString();
            btnBuyMore.interactable = false;
        }
        else
        {
            btnBuyMore.interactable = true;
            int defend_StaticChar = static_char.defend;
            int defend_Person_Char = user_char.defence;
            int defend_Percent = defend_Person_Char - defend_StaticChar;
            // Each step adds value_buff_armo above the base defend, so the bar shows steps out of
            // ten: defence 150, base 100 and buff 10 give 5 steps and a fill of 0.5; ten steps
            // disables buying.
            int value = defend_Percent / static_char.value_buff_armo;
            imgFill.fillAmount = value / 10.0f;
            if (value == 10)
            {
                btnBuyMore.interactable = false;
            }
            number.text = defend_Person_Char.ToString();
        }
    }
    public void ClickButton()
    {
        SoundManager.Instance.ButtonSound();
        ArrayList arraylist = new ArrayList();
        arraylist.Add(static_char.id);
        // The buy table gets the character id and the number 5 as its ArrayList payload.
        arraylist.Add(5);
        this.PostEvent(EventID.Show_UI_Table_Buy, arraylist);
    }

    private void RefreshValue()
    {
        int defend_StaticChar = static_char.defend;
        int defend_Person_Char = user_char.defence;
        int defend_Percent = defend_Person_Char - defend_StaticChar;
        int value = defend_Percent / static_char.value_buff_armo;
        imgFill.fillAmount = value / 10.0f;
        number.text = defend_Person_Char.ToString();
    }
}
