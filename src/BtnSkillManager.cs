/*
 * Runs one skill button, identified by skillId: it shows the skill's icon and remaining count, and
 * posts that skill's event when clicked. Outside the Trial scene the count comes from the user's
 * UserSkill record. Click decrements that record directly, then posts Refresh_Skill so every
 * button rereads its count. In the Trial scene, each new trial grants one local use, tracked in
 * numberSkill. A click also hides the parent skill list, even when no use remains.
 */
using UnityEngine;
using UnityEngine.UI;
using ObServerDispatcher;
using UnityEngine.SceneManagement;

public class BtnSkillManager : MonoBehaviour
{
    [SerializeField]
    private string skillId;
    [SerializeField]
    Image iconSkill;
    [SerializeField]
    Text numb;
    Skill skill;
    private UserSkill uskill;
    private int numberSkill;
    void Awake()
    {
        this.RegisterListener(EventID.Refresh_Skill, (sender, param) => Refresh());
        this.RegisterListener(EventID.Create_New_Game, (sender, param) => CallBack_NewGame());
        this.RegisterListener(EventID.Create_New_Trial, (sender, param) => CallBack_NewTrial());
    }
    void CallBack_NewGame()
    {
        uskill = Manager.Instance.GetUserSkillByID(skillId);
        // A missing record or a zero count shows 0 and leaves numberSkill unchanged.
        if (uskill != null && uskill.numb > 0)
        {
            numb.enabled = true;
            numb.text = uskill.numb.ToString();
            numberSkill = uskill.numb;
            numb.text = numberSkill.ToString();
        }else numb.text = "0";
    }
    void CallBack_NewTrial()
    {
        numberSkill = 1;
        numb.text = numberSkill.ToString();
    }
    void Start()
    {
        foreach (Skill s in Manager.Instance.skills)
        {
            if (s.id == skillId)
            {
                skill = s;
                break;
            }
        }
        // Icons load from Resources by skill id, for example Icon/Skill/skill3, then take the
        // sprite's native size.
        iconSkill.sprite = Resources.Load<Sprite>("Icon/Skill/" + skillId);       
        iconSkill.SetNativeSize();
    }
    public void Click()
    {
        SoundManager.Instance.ButtonSound();
        //hidden panel skill
        this.GetComponentInParent<ListSkillCtrl>().HidenListSkill();

        // The scene name decides where the count lives: in the saved UserSkill record everywhere
        // except Trial, and in the local numberSkill in Trial.
        if (SceneManager.GetActiveScene().name != "Trial")
        {
           if(uskill!=null && uskill.numb >0)
            {
                uskill.numb -= 1;
                // Only the ids skill1 through skill6 post an event; any other id still spends a
                // use with no effect.
                switch (skillId)
                {
                    case "skill1":
                        this.PostEvent(EventID.Click_Btn_Super_Gun);
                        break;
                    case "skill2":
                        this.PostEvent(EventID.Click_Btn_Skill_Super_Shield);
                        break;
                    case "skill3":
                        this.PostEvent(EventID.Register_Skill_Slow);
                        break;
                    case "skill4":
                        this.PostEvent(EventID.Register_Skill_Freeze);
                        break;
                    case "skill5":
                        this.PostEvent(EventID.Register_Skill_Call_Air);
                        break;
                    case "skill6":
                        this.PostEvent(EventID.Register_Skill_Recovery_Hp);
                        break;
                }
                // This event also reaches this button's own Refresh, which redraws its count.
                this.PostEvent(EventID.Refresh_Skill);
            }
        }
        else
        {
            if(numberSkill > 0)
            {
                numberSkill--;
                switch (skillId)
                {
                    case "skill1":
                        this.PostEvent(EventID.Click_Btn_Super_Gun);
                        break;
                    case "skill2":
                        this.PostEvent(EventID.Click_Btn_Skill_Super_Shield);
                        break;
                    case "skill3":
                        this.PostEvent(EventID.Register_Skill_Slow);
                        break;
                    case "skill4":
                        this.PostEvent(EventID.Register_Skill_Freeze);
                        break;
                    case "skill5":
                        this.PostEvent(EventID.Register_Skill_Call_Air);
                        break;
                    case "skill6":
                        this.PostEvent(EventID.Register_Skill_Recovery_Hp);
                        break;
                }
                // Trial uses never touch the saved record, so the label is updated here directly.
                numb.text = numberSkill.ToString(); 
            }  
        }
    }
    public void Refresh()
    {
        uskill = Manager.Instance.GetUserSkillByID(skillId);
        // Unlike CallBack_NewGame, this shows a zero count from an existing record as it is.
        if (uskill != null)
        {           
            numb.text = uskill.numb.ToString();
        }else numb.text = "0";
    }
}
