/*
 * An animation event hook that hides the gun list through its parent ListGunCtrl.
 */
using UnityEngine;

public class ContentListGunManager : MonoBehaviour {

	public void AnimEvent () {
		this.GetComponentInParent<ListGunCtrl>().HidenListGun();
	}

}
