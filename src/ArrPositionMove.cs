/*
 * Plain holder for an X, Y, Z position whose posZ the constructor sets to zero.
 */
using UnityEngine;

public class ArrPositionMove {

	public float posX;
	public float posY;
	public float posZ;

	public ArrPositionMove(float _x, float _y)
	{
		posX = _x;
		posY = _y;
		posZ = 0;
	}
}
