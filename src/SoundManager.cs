/*
 * Plays one-shot sound effects from a single persistent instance that other code reaches through
 * Instance. Every method sends a serialized clip to the same AudioSource with PlayOneShot, so
 * effects can overlap and never replace the source's current clip. The id-based methods map fixed
 * id strings to clips and play nothing for any other id.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {


	public static SoundManager Instance;

	// Use this for initialization
	void Awake ()
	{
		// A second copy destroys its whole GameObject and returns before taking an AudioSource, so
		// only the first instance is stored in Instance.
		if (Instance != null) 
		{
			Destroy (this.gameObject);
			return;
		}
		DontDestroyOnLoad (this.gameObject);
		Instance = this;
		// The AudioSource must sit on this same GameObject; every play method below uses it.
		source = GetComponent<AudioSource> ();
	}

	//Effects
	[SerializeField]
	AudioClip buttonClick;
	[SerializeField]
	AudioClip missionComplete;
	[SerializeField]
	AudioClip missionFailed;
	[SerializeField]
	AudioClip btnBuyGun1;
	[SerializeField]
	AudioClip btnBuyGun2;
	[SerializeField]
	AudioClip btnBuySkill;
	[SerializeField]
	AudioClip btnEquip;
	[SerializeField]
	AudioClip cash;
	[SerializeField]
	AudioClip sungTia;
	[SerializeField]
	AudioClip sungNgam;
	[SerializeField]
	AudioClip sungGem;
	[SerializeField]
	AudioClip Rocket;
	[SerializeField]
	AudioClip sungLaze;
	[SerializeField]
	AudioClip hitMonster;
	[SerializeField]
	AudioClip hitCharacterMan;
	[SerializeField]
	AudioClip hitCharacterWoman;
	[SerializeField]
	AudioClip chooseGun;
	[SerializeField]
	AudioClip bossInit;
	[SerializeField]
	AudioClip mons1Init;
	[SerializeField]
	AudioClip mons2Init;
	[SerializeField]
	AudioClip mons3Init;
	[SerializeField]
	AudioClip mons4Init;
	[SerializeField]
	AudioClip mons5Init;
	[SerializeField]
	AudioClip mons6Init;
	[SerializeField]
	AudioClip mons7Init;
	[SerializeField]
	AudioClip mons8Init;
	[SerializeField]
	AudioClip char1Init;
	[SerializeField]
	AudioClip char2Init;
	[SerializeField]
	AudioClip char3Init;
	[SerializeField]
	AudioClip char4Init;
	[SerializeField]
	AudioClip char1hit;
	[SerializeField]
	AudioClip char2hit;
	[SerializeField]
	AudioClip char3hit;
	[SerializeField]
	AudioClip char4hit;
	[SerializeField]
	AudioClip robotDie;
	[SerializeField]
	AudioClip air;
	[SerializeField]
	AudioClip skillShield;
	[SerializeField]
	AudioClip skillPlasma;


	AudioSource source;

	#region method

	public void ButtonSound()
	{
		// The money shop calls this before its own work in the tab and close handlers.
		source.PlayOneShot (buttonClick);
	}

	public void SungTia()
	{
		source.PlayOneShot (sungTia);
	}

	public void SungNgam()
	{
		source.PlayOneShot (sungNgam);
	}

	public void SungGem()
	{
		source.PlayOneShot (sungGem);
	}

	public void SungRocket()
	{
		source.PlayOneShot (Rocket);
	}

	public void SungLaze()
	{
		source.PlayOneShot (sungLaze);
	}

	public void BtnBuyGun1Sound()
	{
		source.PlayOneShot (btnBuyGun1);
	}

	public void BtnBuyGun2Sound()
	{
		source.PlayOneShot (btnBuyGun2);
	}

	public void BtnBuySkillSound()
	{
		source.PlayOneShot (btnBuySkill);
	}

	public void Cash()
	{
		// The money shop plays this on every BuyItem press, even when a purchase is already
		// waiting.
		source.PlayOneShot (cash);
	}

	public void BtnEquip()
	{
		source.PlayOneShot (btnEquip);
	}

	public void ChooseGun()
	{
		source.PlayOneShot (chooseGun);
	}

	public void HitMonster()
	{
		source.PlayOneShot (hitMonster);
	}

	public void MissionComplete()
	{
		source.PlayOneShot (missionComplete);
	}

	public void MissionFailed()
	{
		source.PlayOneShot (missionFailed);
	}

	/// <summary>
	/// Only char1 to char4 have hit sounds; any other id, including null, matches no case and plays
	/// nothing.
	/// </summary>
	public void HitCharacter(string id)
	{
		switch (id) {
		case "char1":
			source.PlayOneShot (char1hit);
			break;
		
		case "char2":
			source.PlayOneShot (char2hit);
			break;
		
		case "char3":
			source.PlayOneShot (char3hit);
			break;
		
		case "char4":
			source.PlayOneShot (char4hit);
			break;
		
		}
	}

	/// <summary>
	/// Ids mon1 to mon8 and boss1 each have a spawn sound; boss1 is the only boss id mapped here.
	/// </summary>
	public void InitMonster(string id)
	{
		switch(id){
		case "mon1":
			source.PlayOneShot (mons1Init);
			break;
		
		case "mon2":
			source.PlayOneShot (mons2Init);
			break;

		case "mon3":
			source.PlayOneShot (mons3Init);
			break;
		
		case "mon4":
			source.PlayOneShot (mons4Init);
			break;
		
		case "mon5":
			source.PlayOneShot (mons5Init);
			break;
		
		case "mon6":
			source.PlayOneShot (mons6Init);
			break;
		
		case "mon7":
			source.PlayOneShot (mons7Init);
			break;

		case "mon8":
			source.PlayOneShot (mons8Init);
			break;

		case "boss1":
			source.PlayOneShot (bossInit);
			break;
		}
	}

	/// <summary>
	/// Uses the same char1 to char4 ids as HitCharacter but separate spawn clips.
	/// </summary>
	public void CharacterInit(string id)
	{
		switch(id){
		case "char1":
			source.PlayOneShot (char1Init);
			break;
		
		case "char2":
			source.PlayOneShot (char2Init);
			break;
		
		case "char3":
			source.PlayOneShot (char3Init);
			break;
		
		case "char4":
			source.PlayOneShot (char4Init);
			break;
		}
	}

	public void SkillPlasma ()
	{
		source.PlayOneShot (skillPlasma);
	}

	public void SkillShield()
	{
		source.PlayOneShot (skillShield);
	}

	public void RobotDie()
	{
		source.PlayOneShot (robotDie);
	}

	public void Air()
	{
        // Besides playing the clip, each call writes "sound" to the Unity console.
        print("sound");
		source.PlayOneShot (air);
	}

	#endregion
}
