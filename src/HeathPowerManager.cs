/*
 * Shows a character's health on the info panel when a Show_Infor_Character event names that
 * character. It sets the value, a bar for the health bought above base, and whether buying more is
 * allowed. ClickButton posts a request to open the buy table for that character.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using ObServerDispatcher;

public class HeathPowerManager : MonoBehaviour {
    [SerializeField]
    Image imgFill;
    [SerializeField]
    Text number;
    UserChar user_char;
    Character static_char;
    string char_id;
    [SerializeField]
    Button btnBuyMore;
    void Awake()
    {

        this.RegisterListener(EventID.Show_Infor_Character, (sender, param) => CallBack_Event_Click_Icon_Character(param));
    }

    /// <summary>
    /// An unowned character gets an empty bar, its base health and a disabled buy button. For an
    /// owned one, the integer division counts whole buff steps: base 100, current 130 and step 20
    /// give 1 step and a fill of 0.1. Ten steps fill the bar, and a value_buff_hp of zero throws
    /// DivideByZeroException.
    /// </summary>
    void CallBack_Event_Click_Icon_Character(object param)
    {
        string char_id = (string)param;
        user_char = Singleton<Manager>.Instance.GetUserCharByID(char_id);
        static_char = Singleton<Manager>.Instance.GetStaticCharacterByID(char_id);
        if (user_char == null) {
            int valueBase = static_char.health;
            this.imgFill.fillAmount = 0;
            this.number.text = valueBase.ToString();
            btnBuyMore.interactable = false;
        } else {
            btnBuyMore.interactable = true;
            int valueBase = static_char.health;
            int valueCurrent = user_char.health;
            int temp = valueCurrent - valueBase;
            int Star = temp / static_char.value_buff_hp;

            this.imgFill.fillAmount = Star / 10f;
            this.number.text = valueCurrent.ToString();
        }

    }

    /// <summary>
    /// Sends the last shown character's id followed by the constant 4. static_char is only set
    /// after a Show_Infor_Character event.
    /// </summary>
    public void ClickButton()
    {
        SoundManager.Instance.ButtonSound();
        ArrayList ar = new ArrayList();
        ar.Add(static_char.id);
        ar.Add(4);
        this.PostEvent(EventID.Show_UI_Table_Buy, ar);
    }

    void RefreshValue(){
        int valueBase = static_char.defend;
        int valueCurrent = user_char.defence;
        int temp = valueCurrent - valueBase;
        int Star = temp/static_char.value_buff_hp;

        this.imgFill.fillAmount = Star/10f;
        this.number.text = valueCurrent.ToString();
    }
}
