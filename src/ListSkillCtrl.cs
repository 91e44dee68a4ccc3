/*
 * Toggles the skill list panel on Show_List_Skill by setting the Animator integer States to 1 or
 * 0. The panel starts inactive and is activated before each change.
 */
using UnityEngine;
using PaperPlaneTools;
using ObServerDispatcher;

public class ListSkillCtrl : MonoBehaviour 
{
	const string	animState						= "States";
	bool isShow;
	Animator amn;
	[SerializeField]
	GameObject cont;
	// Use this for initialization
	void Start () 
	{
		this.RegisterListener(EventID.Show_List_Skill, (sender, param) => CallBackShowListSkill());
		cont.SetActive(false);
		amn = cont.GetComponent<Animator>();
	}
	

	public void CallBackShowListSkill()
	{
		cont.SetActive(true);
		if(isShow == true)
		{			
			amn.SetInteger("States", 0);
			isShow = false;
		}
		else
		{
			cont.SetActive(true);
			amn.SetInteger("States", 1);
			isShow = true;
		}
	}

	public void HidenListSkill()
	{
		if(isShow == true)
		{
			// The panel stays active while closing, because an Animator on an inactive object does
			// not play.
			cont.SetActive(true);
			amn.SetInteger("States", 0);
			isShow = false;
		}
	}
}
