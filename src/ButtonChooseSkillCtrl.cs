/*
 * Plays the button sound, then posts Show_List_Skill with no payload.
 */
using UnityEngine;
using ObServerDispatcher;

public class ButtonChooseSkillCtrl : MonoBehaviour {
	public void EventClickButton () {
		SoundManager.Instance.ButtonSound();
		this.PostEvent(EventID.Show_List_Skill);
	}
}
