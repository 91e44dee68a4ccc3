/*
 * SetShow activates the object and fires its Animator's play trigger, and SetHiden deactivates it.
 * Sound plays SoundManager's robot death sound.
 */
using UnityEngine;

public class BomRobot : MonoBehaviour 
{
	const string stringAnm = "play";
	Animator anm;
	// Use this for initialization
	void Start () 
	{
	}
	
	public void SetHiden()
	{
		this.gameObject.SetActive(false);
	}

	public void SetShow()
	{
		this.gameObject.SetActive(true);
		anm = this.GetComponent<Animator>();
		anm.SetTrigger(stringAnm);
	}

	public void Sound()
	{
		SoundManager.Instance.RobotDie();
	}
}
