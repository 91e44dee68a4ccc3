/*
 * Backs the lose popup: restart the mission, go to mission select, or pay diamonds to recover. The
 * recovery cost is reset to 10 on each new game, can be set with Init, and doubles after every
 * paid recovery.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;
using ObServerDispatcher;

public class LosePopupManager : MonoBehaviour {
    Skill skill;

    int NumberDiamon;

    [SerializeField]
    Text txtCont;

    void Awake() {
        this.RegisterListener(EventID.Create_New_Game, (sender, param) => CallBack());
    }

    /// <summary>
    /// Resets the recovery cost on each Create_New_Game event.
    /// </summary>
    void CallBack() {
        NumberDiamon = 10;
        print(NumberDiamon);
    }

    /// <summary>
    /// Shows the cost passed in. The label is in Vietnamese when strLanguage is "vi" and in English
    /// otherwise.
    /// </summary>
    public void Init(int Diamon) {
        NumberDiamon = Diamon;
        if (Singleton<Manager>.Instance.strLanguage == "vi")
        {
            txtCont.text = "SỬ DỤNG " + NumberDiamon.ToString();
        }
        else {
            txtCont.text = "USE "+ NumberDiamon.ToString();
            print(NumberDiamon);
        }
        
    }
    public void ChooseMission() {
        SceneManager.LoadScene("UIMission");
    }

    public void RestartMisson() {
        SoundManager.Instance.ButtonSound();
        this.PostEvent(EventID.Create_Restart_Game);
        // Tells listeners a restart is coming, then reloads the current scene by its build index.
        SceneManager.LoadScene(Application.loadedLevel);
    }

    /// <summary>
    /// With enough diamonds, the cost is paid, Click_Btn_Skill_Restore is posted and the cost
    /// doubles, so 10 becomes 20 and then 40. Otherwise a message box offers the money shop, and
    /// only OK opens it.
    /// </summary>
    public void Recovery() {
        SoundManager.Instance.ButtonSound();
        if (Singleton<Manager>.Instance.playerProfile.diamond >= NumberDiamon)
        {
            Singleton<Manager>.Instance.UseDiamond(NumberDiamon);
            this.PostEvent(EventID.Click_Btn_Skill_Restore);
            
            NumberDiamon = NumberDiamon *2;
        }
        else {

            Action<MessageBoxCallBack> callBackMesbox = delegate (MessageBoxCallBack MessageBoxCallBack)
            {
                if (MessageBoxCallBack == MessageBoxCallBack.OK)
                {
                    MoneyShop.instance.OpenMoneyShop();
                }
                else
                {
                    print("close");
                }
            };

            if (Singleton<Manager>.Instance.strLanguage =="vi")
            {
                MessageBox.instance.Show("THÔNG BÁO", "NẠP THÊM KIM CƯƠNG",
                             MessageBoxType.OK_CANCEL, callBackMesbox);
            }
            else {
                MessageBox.instance.Show("NOTIFICATION", "NOT ENOUGH DIAMONS, WOULD YOU LIKE SOME MORE?",
                              MessageBoxType.OK_CANCEL, callBackMesbox);
            }
           
        }
    }
}
