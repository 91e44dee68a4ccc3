/*
 * Drives a gun's Animator from dispatcher events and passes each shot on to the barrel.
 * Gun_Play_Anim sets the "run" parameter to 1 and stores its payload as the angle, and End_Shot
 * sets it back to 0. InitBullet plays a sound picked by bullet id, then posts Gun_Play_Effect and
 * Barrel_Init_Bullet.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ObServerDispatcher;

public class AnimGunCtr : MonoBehaviour {

	ArrayList arr;
	float Angel;
	Animator anim;
	void Awake()
	{
		this.RegisterListener (EventID.Gun_Play_Anim, (sender, param) => {
			StartAnim(param);
		});
		this.RegisterListener (EventID.End_Shot, (sender, param) => {
			EndAnim();
		});
	}
	void Start()
	{
		anim =this.GetComponent<Animator>();
	}
	private void StartAnim(object param)
	{
		anim.SetInteger("run",1);
		// The payload must be a boxed float; a boxed int or double makes this unboxing cast throw.
		Angel = (float)param;
	}
	private void EndAnim()
	{
		anim.SetInteger("run",0);
	}
	public void InitBullet(string bullet_id)
	{
		// An id not listed plays no sound but still posts both events.
		switch (bullet_id)
		{
			case "bullet1":
				SoundManager.Instance.SungTia ();
				break;
			case "bullet2":
				SoundManager.Instance.SungTia ();
				break;
			case "bullet3":
				SoundManager.Instance.SungGem ();
				break;
			case "bullet4":
				SoundManager.Instance.SungGem ();
				break;
			case "bullet5":
				SoundManager.Instance.SungGem ();
				break;
			case "bullet6":
				SoundManager.Instance.SungGem ();
				break;
			case "bullet7":
				SoundManager.Instance.SungNgam ();
				break;
			case "bullet8":
				SoundManager.Instance.SungNgam ();
				break;
			case "bullet9":
				SoundManager.Instance.SungNgam ();
				break;
			case "bullet10":
				SoundManager.Instance.SungRocket ();
				break;
			case "bullet11":
				SoundManager.Instance.SungRocket ();
				break;
			case "bullet12":
				SoundManager.Instance.SungRocket ();
				break;
			case "superbullet":
				SoundManager.Instance.SungTia ();
				break;
			case "danchum":
				SoundManager.Instance.SungTia ();
				break;
		}
		this.PostEvent(EventID.Gun_Play_Effect);
		// A new list is built on each call, with the last stored angle first and the bullet id
		// second.
		arr = new ArrayList();
		arr.Add(Angel);
		arr.Add(bullet_id);
		this.PostEvent(EventID.Barrel_Init_Bullet,arr);
	}
	static Dictionary<string, int> ij;
}
