/*
 * Data for one attack point: a world position, a flag and a turn value.
 */
using UnityEngine;

public class BasePoinAttack {

	public Vector3 position
	{
		get;
		set;
	}
	public bool isBool
	{
		get;
		set;
	}
	public int turnValue;
	public BasePoinAttack(Vector3 _position, bool _isBool, int _turnValue)
	{
		position = _position;
		isBool = _isBool;
		turnValue = _turnValue;
	}
}
