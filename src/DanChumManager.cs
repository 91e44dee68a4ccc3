/*
 * Loads this bullet's Bullet data by the Inspector bulletId in Awake, so other components can read
 * it from Start onward.
 */
using UnityEngine;

public class DanChumManager : MonoBehaviour {

	[SerializeField]
	private string bulletId;

	public Bullet bullet;

	void Awake () {
		bullet = Singleton<Manager>.Instance.GetBulletByID(bulletId);
	}

	public void Destroy () {
		Destroy(this.gameObject);
	}
	
}
