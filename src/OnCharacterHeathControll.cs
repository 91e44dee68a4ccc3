/*
 * Tracks the character's health from events. Char_takedamages lowers health by the damage minus
 * the share blocked by defence, then posts Character_SubHeaths with the amount taken. Damage is
 * ignored between the super shield start and end events. A new game loads health from the
 * character data, a trial sets 1000, and Character_Restore_Hp heals up to that data's maximum. At
 * zero or below, a trial plays the tutorial animation and other scenes post result_lose and pause.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using ObServerDispatcher;

public class OnCharacterHeathControll : MonoBehaviour, IHeath
{

	//*************************
	// Biến hệ thống
	//*************************
	public int health;
	private bool isSuperBuff;
	//*************************
	// Hàm hệ thống
	//*************************
	
	private void Awake()
	{
		this.RegisterListener(EventID.Char_takedamages, (sender, param) => TakeDamages (param));

		this.RegisterListener(EventID.Click_Btn_Skill_Super_Shield, (sender, param) => OnCallBackStartBuffSuperShield());
		this.RegisterListener(EventID.End_Skill_Super_Shield, (sender, param) => OnCallBackEndBuffSuperShield());

		this.RegisterListener(EventID.Create_New_Game, (sender, parm) => CallBack_Creat_NewGame());
		this.RegisterListener(EventID.Create_New_Trial, (sender, parm) => CallBack_Creat_TrialGame());

		this.RegisterListener(EventID.Character_Restore_Hp, (sender, parm) => CallBack_Restore_Hp(parm));
	}

	public void TakeDamages(object param)
	{
		if(!isSuperBuff)	
		{
			if(SceneManager.GetActiveScene().name == "Trial")
			{
				SoundManager.Instance.HitCharacter(this.GetComponent<Character_Manager>().uchar.charId);
				// Example: 25 damage with defence 10 blocks 2.5, which rounds to even 2, so 23 is
				// taken. 30 damage with defence 15 blocks 4.5, rounded to 4, so 26 is taken.
				float damres = ((int)param)*((float)this.GetComponent<Character_Manager>().uchar.defence)/100f;
				int takeDame = (int)param - (int)Math.Round(damres, MidpointRounding.ToEven);

				health -= takeDame;
				this.PostEvent(EventID.Character_SubHeaths, takeDame);
			}
			else
			{
				// Outside the Trial scene, hits after the victory flag is set do nothing.
				if(!GameManager.This.isWin)
				{
					SoundManager.Instance.HitCharacter(this.GetComponent<Character_Manager>().uchar.charId);
					float damres = ((int)param)*((float)this.GetComponent<Character_Manager>().uchar.defence)/100f;
					int takeDame = (int)param - (int)Math.Round(damres, MidpointRounding.ToEven);

					health -= takeDame;
					this.PostEvent(EventID.Character_SubHeaths, takeDame);
				}
			}
			
		}
		// This check runs whether or not the hit was blocked.
		if(health <= 0)
		{
			if(SceneManager.GetActiveScene().name == "Trial")
			{
				TutorialAnimCtr.This.RunAnim();
			}
			else
			{
				this.PostEvent(EventID.result_lose);
	            this.PostEvent(EventID.Game_Set_Pause);
			}
		}
	}
	private int LamTron(float damages)
	{
		int x = (int)damages;
		// Rounds half down: 2.5 gives 2, and 2.6 gives 3.
		if(damages - x <= 0.5f)
		{
			return x;
		}
		else
		{
			return x + 1;
		}
	}

	private void OnCallBackStartBuffSuperShield()
	{
		isSuperBuff = true;
	}
	private void OnCallBackEndBuffSuperShield()
	{
		isSuperBuff = false;
	}

	private void SubHeath()
	{

	}

	private void CallBack_Creat_NewGame()
	{
		health = this.GetComponent<Character_Manager>().uchar.health;
	}
	private void CallBack_Creat_TrialGame()
	{
		// Trial health is fixed at 1000 whatever the character.
		health = 1000;
	}

	private void CallBack_Restore_Hp(object param)
	{
		health += (int)param;
		// Healing is capped at the character data's health, also in a trial.
		if(health > this.GetComponent<Character_Manager>().uchar.health)
		{
			health = this.GetComponent<Character_Manager>().uchar.health;
		}
	}
}
