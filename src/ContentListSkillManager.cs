/*
 * An animation event hook that hides the skill list through its parent ListSkillCtrl.
 */
using UnityEngine;

public class ContentListSkillManager : MonoBehaviour {
	public void AnimEvent () {
		this.GetComponentInParent<ListSkillCtrl> ().HidenListSkill ();
	}
}
