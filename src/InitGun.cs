/*
 * Component exposing a GunBase field. Its Awake does nothing.
 */
using UnityEngine;

public class InitGun : MonoBehaviour 
{
	public GunBase gunBase; 

	void Awake()
	{
		
	}
}
