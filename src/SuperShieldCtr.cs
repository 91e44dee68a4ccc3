/*
 * Shows a shield sprite while the super-shield skill is active and, on each character damage
 * event, plays the shield sound and flashes the alternate sprite for 0.3 s. Ending the skill hides
 * the renderer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SuperShieldCtr : MonoBehaviour {
	[SerializeField]
	private Sprite normal, active;

	private bool isActive;
	[SerializeField]
	private SpriteRenderer sprRender;

	void Start()
	{
		ObServerDispatcher.ObDispatcherExtension.RegisterListener (this, EventID.Run_Skill_SuperShield, delegate(Component sender, object param) {
			CallBack_Run_Skill_SuperShield();
		});
		ObServerDispatcher.ObDispatcherExtension.RegisterListener (this, EventID.Char_takedamages, delegate(Component sender, object param) {
			// The coroutine starts on every damage event and returns at once unless the shield is
			// active.
			StartCoroutine ("CallBack_TakeDamages");
		});
		ObServerDispatcher.ObDispatcherExtension.RegisterListener (this, EventID.End_Skill_Super_Shield, delegate(Component sender, object param) {
			CallBack_End_Skill_SuperShield();
		});
	}

	private void CallBack_Run_Skill_SuperShield()
	{
		SoundManager.Instance.SkillShield();
		isActive = true;
		sprRender.enabled = true;

		sprRender.sprite = normal;
	}

	private IEnumerator CallBack_TakeDamages()
	{
		if (isActive) {
			SoundManager.Instance.SkillShield ();
			sprRender.sprite = active;
			yield return new WaitForSeconds (0.3f);
			// Each overlapping hit restores the normal sprite 0.3 s after its own start, so an
			// earlier hit can end a later flash early.
			sprRender.sprite = normal;
		}
	}

	private void CallBack_End_Skill_SuperShield()
	{
		isActive = false;
		sprRender.enabled = false;
	}
}
