/*
 * Plays the bolt skill by enabling its animator on Run_Skill_Bolt. EventAnim_EndAnim disables the
 * animator again, and CallSound plays the skill sound.
 */
using UnityEngine;
using ObServerDispatcher;

public class Bolt_Skill_Manager : MonoBehaviour
{
    [SerializeField]
    Animator anm;

    void Start()
    {
        this.RegisterListener(EventID.Run_Skill_Bolt, (sender, param) => CallBack_Event_Run_Skill_Bolt());
    }
    void CallBack_Event_Run_Skill_Bolt()
    {
        anm.enabled = true;
    }

    public void EventAnim_EndAnim() {
        anm.enabled = false;
    }
           
    public void CallSound()
    {
        SoundManager.Instance.SkillPlasma();
    }
}
