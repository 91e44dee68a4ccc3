/*
 * Drives the player's avatar icon and health bar from game events. Start picks the active user
 * character; its id selects the icon and its health is the maximum. A new game starts at full
 * health, and a trial game sets 1000. Healing events add an int amount to both the fill and the
 * tracked health, while damage events only lower the fill.
 */
using ObServerDispatcher;
using UnityEngine;
using UnityEngine.UI;

public class AvataCharacterCtrl : MonoBehaviour
{

    [SerializeField]
    private Image imgHeathBar, imageAvata;
    private int health;
    private UserChar uchar;

    void Awake()
    {
        this.RegisterListener(EventID.Character_SubHeaths, (sender, param) => CallBack_Event_SubHeath(param));
        this.RegisterListener(EventID.Create_New_Game, (sender, param) => CallBack_Event_NewGame());
        this.RegisterListener(EventID.Create_New_Trial, (sender, param) => CallBack_Event_TrialGame());
        this.RegisterListener(EventID.Character_Restore_Hp, (sender, param) => CallBack_Event_RestoreHp(param));
    }
    void Start()
    {
        foreach (UserChar c in Manager.Instance.playerProfile.userChars)
        {
            if (c.isActive) uchar = c;
        }
    }
    void CallBack_Event_NewGame()
    {
        imgHeathBar.fillAmount = 1.0f;
        health = uchar.health;
        imageAvata.sprite = Resources.Load<Sprite>("Icon/a" + uchar.charId);
    }
    void CallBack_Event_TrialGame()
    {
        imgHeathBar.fillAmount = 1.0f;
        health = 1000;
        imageAvata.sprite = Resources.Load<Sprite>("Icon/a" + uchar.charId);
    }
    void CallBack_Event_RestoreHp(object param)
    {
        // Healing adds the amount over max health, so 50 of 200 adds 0.25, and the bar is then
        // clamped to full.
        imgHeathBar.fillAmount += (float)(int)param / (float)uchar.health;
        if (imgHeathBar.fillAmount > 1)
        {
            imgHeathBar.fillAmount = 1;
        }
        health += (int)param;
                                                                               
        if(health> uchar.health)
        {
            health = uchar.health;
        }

        imageAvata.sprite = Resources.Load<Sprite>("Icon/a" + uchar.charId);
    }
    void CallBack_Event_SubHeath(object param)
    {
        print("tru mau");
        // The lost fraction is the amount over the tracked health; for example, 30 of 300 removes
        // 0.1 of the bar.
        float persent = (float)(int)param / (float)health;
        if (health < 0) health = 0;
        imgHeathBar.fillAmount -= persent;
    }
}
