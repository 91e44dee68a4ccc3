/*
 * Moves the bullet each frame and destroys it once more than 1.5 seconds have passed.
 */
using UnityEngine;

public class DanChumMove : MonoBehaviour {
	[SerializeField]
	private int angle;
	private int speed;
	private float time;

	void Start () {
		speed = GetComponent<DanChumManager>().bullet.speed;
	}
	
	void Update () {
		// Vertical speed is the full bullet speed and horizontal speed is speed*sin(angle), in
		// local space; for example, angle 30 gives half the speed sideways.
		transform.Translate (new Vector3 (speed * Mathf.Sin ((Mathf.PI / 180) * angle), speed, 0) * Time.deltaTime);
		time += Time.deltaTime;
		if (time > 1.5f) {
			GetComponent<DanChumManager>().Destroy();
		}
	}
}
