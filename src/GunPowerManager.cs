/*
 * Shows a character's attack on the info panel when a Show_Infor_Character event names that
 * character. It sets the number, a fill bar for the attack bought above base, and whether the buy
 * button can be pressed. ClickButton asks the buy table to open for that character.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using ObServerDispatcher;

public class GunPowerManager : MonoBehaviour {
    [SerializeField]
    Image imgFill;
    [SerializeField]
    Text number;
    UserChar user_char;
    Character static_char;
    string char_id;

    [SerializeField]
    Button btnBuyMore;

    void Awake() {
        this.RegisterListener(EventID.Show_Infor_Character, (sender, param) => CallBack_Event_Click_Icon_Character(param));
    }

    /// <summary>
    /// For a character the player does not own, the bar is empty, the base attack is shown and
    /// buying is off. Otherwise the integer division counts whole buff steps above base: base 10,
    /// current 25 and step 5 give 3 steps and a fill of 0.3. Ten steps fill the bar, and a
    /// value_buff_atk of zero throws DivideByZeroException.
    /// </summary>
    void CallBack_Event_Click_Icon_Character(object param) {
        string char_id = (string)param;

        user_char = Singleton<Manager>.Instance.GetUserCharByID(char_id);
        static_char = Singleton<Manager>.Instance.GetStaticCharacterByID(char_id);
        if (user_char == null) {
            this.imgFill.fillAmount = 0;
            int valueBase = static_char.atk;
            this.number.text = valueBase.ToString();
            btnBuyMore.interactable = false;
        } else {
            btnBuyMore.interactable = true;

            int valueBase = static_char.atk;
            int valueCurrent = user_char.attack;
            int temp = valueCurrent - valueBase;
            int Star = temp / static_char.value_buff_atk;

            this.imgFill.fillAmount = Star / 10f;
            this.number.text = valueCurrent.ToString();
        }

    }

    /// <summary>
    /// Posts the id of the character last shown, followed by the constant 6. static_char is only
    /// set after a Show_Infor_Character event.
    /// </summary>
    public void ClickButton() {
        SoundManager.Instance.ButtonSound();
        ArrayList ar = new ArrayList();
        ar.Add(static_char.id);
        ar.Add(6);
        this.PostEvent(EventID.Show_UI_Table_Buy, ar);
    }

    void RefreshValue(){
        int valueBase = static_char.atk;
        int valueCurrent = user_char.attack;
        int temp = valueCurrent - valueBase;
        int Star = temp /static_char.value_buff_atk;

        this.imgFill.fillAmount = Star/10f;
        this.number.text = valueCurrent.ToString();
    }
}
