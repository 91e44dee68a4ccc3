/*
 * Applies a bullet's effects on 2D trigger contact. atk is read in Start from the sibling
 * DanChumManager, which loads the bullet in Awake. A target with an IHeathMonster component gets a
 * Hit_Effect at its position and takes damage, and this branch does not destroy the bullet. Boss
 * projectiles are destroyed together with the bullet. Bosses 1, 2, 4, 5 and 6 take damage, and
 * then the bullet is destroyed.
 */
using UnityEngine;
using ObServerDispatcher;

public class DanChumAtk : MonoBehaviour {

	private int atk;
	
	void Start () {
		atk = GetComponent<DanChumManager>().bullet.atk;
	}

	void OnTriggerEnter2D (Collider2D coll) {
		// The checks are independent ifs, so an object that matches several of them is handled by
		// each one.
		IHeathMonster iHeathMonster = coll.gameObject.GetComponent<IHeathMonster>();
		if (iHeathMonster != null ) {
			Vector3 position = coll.gameObject.transform.position;
			this.PostEvent(EventID.Hit_Effect, position);
			iHeathMonster.TakeDamages(atk);
		}

		if (coll.gameObject.tag == "BulletBoss") {
			BulletBossManager bulletBoss = coll.gameObject.GetComponentInParent<BulletBossManager>();
			// Hitting a boss bullet cancels both projectiles.
			bulletBoss.Destroy();
			GetComponent<DanChumManager>().Destroy();
		}

		if (coll.gameObject.tag == "MissileBoss2") {
			MissileBossManager missile = coll.gameObject.GetComponentInParent<MissileBossManager>();
			// Destroys the GameObject that holds the MissileBossManager found on the collider or
			// its parents.
			Destroy (missile.gameObject);
			GetComponent<DanChumManager>().Destroy();
		}

		if (coll.gameObject.tag == "Boss1") {
			Boss1Manager boss1 = coll.gameObject.GetComponent<Boss1Manager>();
			boss1.TakeDamages(atk);
			GetComponent<DanChumManager>().Destroy();
		}

		if (coll.gameObject.tag == "Boss2") {
			Boss2Manager boss2 = coll.gameObject.GetComponent<Boss2Manager>();
			boss2.TakeDamages(atk);
			GetComponent<DanChumManager>().Destroy();
		}

		if (coll.gameObject.tag == "Boss4") {
			Boss4Manager boss4 = coll.gameObject.GetComponent<Boss4Manager>();
			boss4.TakeDamages(atk);
			GetComponent<DanChumManager>().Destroy();
		}

		if (coll.gameObject.tag == "Boss5") {
			Boss5Manager boss5 = coll.gameObject.GetComponent<Boss5Manager>();
			boss5.TakeDamages(atk);
			GetComponent<DanChumManager>().Destroy();
		}

		if (coll.gameObject.tag == "Boss6") {
			Boss6Manager boss6 = coll.gameObject.GetComponent<Boss6Manager>();
			boss6.TakeDamages(atk);
			GetComponent<DanChumManager>().Destroy();
		}
	}

}
