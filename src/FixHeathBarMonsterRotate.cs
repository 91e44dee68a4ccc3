/*
 * Resets its object's world rotation and applies a stored scale, either as set or mirrored on x,
 * when monster code asks.
 */
using UnityEngine;

public class FixHeathBarMonsterRotate : MonoBehaviour
{
    [SerializeField]
    private Vector3 scale;
    public void FixRotation()
    {
        transform.rotation = Quaternion.identity;
    }

	public void ScaleNormal()
	{
		transform.localScale = scale;
	}
	
	public void ScaleFixed()
	{
		transform.localScale = new Vector3 (scale.x*-1.0f, scale.y, scale.z);
	}
}
