/*
 * Turns skill button and register events into timed run and end broadcasts, with each duration set
 * in the inspector. Super gun, super shield, slow and freeze post a run event, wait their time,
 * then post the matching end event; call-air and recovery post a single event. No timer is stopped
 * or merged, so a second activation within a duration posts its own end event later, while the
 * first end event still arrives on time.
 */
using UnityEngine;
using System.Collections;
using ObServerDispatcher;

public class SkillManager : MonoBehaviour {

    [SerializeField]
    float Time_Skill_SuperGun;

    [SerializeField]
    float Time_Skill_SuperShield;

    [SerializeField]
    float Time_Skill_Slow;

    [SerializeField]
    float Time_Skill_Freeze;

    void Awake()
    {
        this.RegisterListener(EventID.Click_Btn_Super_Gun, (sender, param) => CallBack_Event_Click_ButtonSkillSuperGun());

        this.RegisterListener(EventID.Click_Btn_Skill_Super_Shield, (sender, param) => CallBack_Event_Click_ButtonSkillSuperShield());

        this.RegisterListener(EventID.Click_Btn_Skill_Restore, (sender, param) => CallBack_Event_Click_Btn_Skill_Bolt());





        // The freeze length here governs the speed effects, while Monster8Atk pauses its attack
        // for a fixed 3 seconds either way.
        this.RegisterListener(EventID.Register_Skill_Slow, (sender, param) => StartCoroutine(CallBack_Event_Register_Skill_Slow()));
        this.RegisterListener(EventID.Register_Skill_Freeze, (sender, param) => StartCoroutine(CallBack_Event_Register_Skill_Freeze()));
        this.RegisterListener(EventID.Register_Skill_Call_Air, (sender, param) => CallBack_Event_Register_Skill_CallAir());

        this.RegisterListener(EventID.Register_Skill_Recovery_Hp, (sender, param) => CallBack_Event_RecoveryHp());
    }

    void CallBack_Event_Click_ButtonSkillSuperGun()
    {
        this.PostEvent(EventID.Run_Skill_Super_Gun);

        StartCoroutine("Caculator_Skill_SuperGun");
    }

    IEnumerator Caculator_Skill_SuperGun()
    {
        yield return new WaitForSeconds(Time_Skill_SuperGun);

        End_Skill_SuperGun();
    }

    void End_Skill_SuperGun()
    {
        this.PostEvent(EventID.End_Skill_Super_Gun);
    }

    void CallBack_Event_Click_ButtonSkillSuperShield()
    {
        this.PostEvent(EventID.Run_Skill_SuperShield);

        StartCoroutine(Caculator_Skill_SuperShield());
    }

    IEnumerator Caculator_Skill_SuperShield()
    {
        print("x");
        yield return new WaitForSeconds(Time_Skill_SuperShield);

        End_Skill_SuperShield();
    }

    void End_Skill_SuperShield()
    {
        this.PostEvent(EventID.End_Skill_Super_Shield);
    }

    IEnumerator CallBack_Event_Register_Skill_Slow()
    {
        this.PostEvent(EventID.Run_Skill_Slow);

        yield return new WaitForSeconds(Time_Skill_Slow);

        this.PostEvent(EventID.End_Skill_Slow);
    }

    IEnumerator CallBack_Event_Register_Skill_Freeze()
    {
        this.PostEvent(EventID.Run_Skill_Freeze);

        yield return new WaitForSeconds(Time_Skill_Freeze);

        this.PostEvent(EventID.End_Skill_Freeze);
    }

    /// <summary>
    /// The restore button heals by 10000 and posts the unpause and close-result events before the
    /// bolt skill runs.
    /// </summary>
    void CallBack_Event_Click_Btn_Skill_Bolt()
    {
        this.PostEvent(EventID.Character_Restore_Hp, 10000);
        this.PostEvent(EventID.Game_Remove_Pause);
        this.PostEvent(EventID.Reset_Close_Result);

        this.PostEvent(EventID.Run_Skill_Bolt);
    }


    void CallBack_Event_Register_Skill_RecoveryHp() {
        this.PostEvent(EventID.Run_Skill_Recovery_Hp);
    }

    void CallBack_Event_Register_Skill_CallAir() {
        this.PostEvent(EventID.Run_Skill_Call_Air);
    }


    /// <summary>
    /// A registered recovery heals a flat 50.
    /// </summary>
    void CallBack_Event_RecoveryHp() {
        this.PostEvent(EventID.Character_Restore_Hp, 50);
    }
}
