/*
 * SetShow activates the object and fires the Animator trigger named play, fetching the Animator
 * each time. SetHiden deactivates the object.
 */
using UnityEngine;

public class BloodMonsterCtr : MonoBehaviour {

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
}
