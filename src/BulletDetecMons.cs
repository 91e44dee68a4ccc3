/*
 * On a trigger hit with a boss-tagged collider, or with any object carrying an IHeathMonster
 * component, hides its own object and activates setAtk in its place.
 */
using UnityEngine;

public class BulletDetecMons : MonoBehaviour {

    [SerializeField] private GameObject setAtk;

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "BulletBoss" || coll.gameObject.tag == "Boss1" || coll.gameObject.tag == "Boss2" || coll.gameObject.tag == "Boss" || coll.gameObject.tag == "MissileBoss2" || coll.gameObject.tag == "Boss6" || coll.gameObject.tag == "Boss5" || coll.gameObject.tag == "Boss4")
        {
            this.gameObject.SetActive(false);
            setAtk.SetActive(true);
        }

        // Runs even after a tag match; a second match sets the same state again, so nothing
        // changes.
        IHeathMonster _m = coll.gameObject.GetComponent<IHeathMonster>();

        if (_m != null)
        {
            this.gameObject.SetActive(false);
            setAtk.SetActive(true);
        }
    }
}
