/*
 * Holds one gun's animation speed, set by the constructor.
 */
using UnityEngine;

public class GunBase {

	public float speedAnimGun;

	public GunBase(float _speedGun)
	{
		speedAnimGun = _speedGun;
	}
}
