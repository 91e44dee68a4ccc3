/*
 * Shows one skill's icon and owned count, and opens the buy table for it. SetValue must run first,
 * because it caches the static skill that both the refresh callback and Click read.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using ObServerDispatcher;

public class Button_Skill_Ctrl : MonoBehaviour {

	[SerializeField]
	private Text txtnumber;

	[SerializeField]
	private Image iconSkill;

	private Skill skill_static;
	private UserSkill skill_user;

	void Awake () {
		this.RegisterListener(EventID.Refresh_Skill, (sender, param) => CallBack_Event_RefreshSkill());
	}

	/// <summary>
	/// Reads the user skill again, since a skill bought after SetValue is a new entry.
	/// </summary>
	void CallBack_Event_RefreshSkill () {
		skill_user = Singleton<Manager> .Instance.GetUserSkillByID (skill_static.id);
		// A skill the user has no entry for shows a count of 0.
		txtnumber.text = skill_user != null ? skill_user.numb.ToString() : "0";
	}

	public void SetValue (string id) {
		skill_static = Singleton<Manager>.Instance.GetStaticSkillByID(id);
		// The icon is loaded from Resources at Icon/Skill/<id>.
		iconSkill.sprite = Resources.Load<Sprite>("Icon/Skill/"+skill_static.id);
		skill_user = Singleton<Manager> .Instance.GetUserSkillByID (id);
		if (skill_user != null) {
			txtnumber.text = skill_user.numb.ToString();
		}
		else {
			txtnumber.text = "0";
		}
	}

	public void Click () {
		SoundManager.Instance.ButtonSound();
		System.Collections.ArrayList ar = new System.Collections.ArrayList();
		ar.Add(skill_static.id);
		// Kind 3 in the [id, kind] payload marks a skill purchase.
		ar.Add(3);	
		this.PostEvent(EventID.Show_UI_Table_Buy, ar);
	}

}
