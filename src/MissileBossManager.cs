/*
 * Looks up the bullet data for the serialized id in Awake, before any collision can read it. It
 * also holds the isSmall flag that halves the damage.
 */
using UnityEngine;

public class MissileBossManager : MonoBehaviour {
    [SerializeField]
    string id;
    public Bullet missle;

    public bool isSmall;
	// Use this for initialization
	void Awake () {
        missle = Singleton<Manager>.Instance.GetBulletByID(id);
	}
}
