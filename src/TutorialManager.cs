/*
 * Reveals two tutorial prompts on a timer, each at most once. After about 11 seconds of scaled
 * game time the weapon tutorial and its button appear, and after about 30 seconds the skill
 * tutorial and its button.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour
{
    private float SumTime=0 ;
    [SerializeField]
    private GameObject TutorWeapon;
    [SerializeField]
    private GameObject TutorSkill;
    private bool isActiveWeapon;
    private bool isActiveSkill;
    [SerializeField]
    private Button btnChooseWeapon;
    [SerializeField]
    private Button btnChooseSkill;
    public static TutorialManager This;
    // Use this for initialization
    void Start () {
        if (This == null)
        {

            This = this;
        }
        else Destroy(this);
    }
	
	// Update is called once per frame
	void Update ()
    {
         // Uses scaled deltaTime, so time that passes while timeScale is 0 does not count.
         SumTime = SumTime + Time.deltaTime; 
         // Fires only while SumTime is within 0.1 of the mark, that is between 10.9 and 11.1
         // seconds. The flag stops later frames in that window from repeating it.
         if ((Mathf.Abs(SumTime - 11.0f) < 0.1f) && isActiveWeapon == false)
         {
        btnChooseWeapon.enabled = true;
             isActiveWeapon = true;
            TutorWeapon.SetActive(true);
        }
        if ((Mathf.Abs(SumTime - 30.0f) < 0.1f) && isActiveSkill == false)
        {
             btnChooseSkill.enabled = true;
            isActiveSkill = true;
            TutorSkill.SetActive(true);
        }

    }
}
