/*
 * Plays the air-strike animation on the call-air event. SetDame posts 1000 on the event that
 * Monster8Health applies as damage, and PlaySound plays the strike sound.
 */
using UnityEngine;
using ObServerDispatcher;

public class SkillAirManager : MonoBehaviour {

    public Bullet bullet;

    [SerializeField]
    Animator anm;

    void Awake()
    {
        this.RegisterListener(EventID.Run_Skill_Call_Air, (sender, param) => CallBack_Event_Run_Air_Skill());

        bullet = Singleton<Manager>.Instance.GetBulletByID("airskill");
    }

    void CallBack_Event_Run_Air_Skill()
    {
        anm.SetTrigger("run");
    }

    public void SetDame()
    {
        this.PostEvent(EventID.Skill_Air_Sub_HealthMonster, 1000);
    }

    public void PlaySound()
    {
        SoundManager.Instance.Air();
    }
}
