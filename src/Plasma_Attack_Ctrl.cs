/*
 * Deals a fixed 1000 damage to any monster health component whose collider enters this trigger,
 * and posts a hit effect at its position.
 */
using UnityEngine;
using ObServerDispatcher;

public class Plasma_Attack_Ctrl : MonoBehaviour {

    int atk=1000;

    void OnTriggerEnter2D(Collider2D other)
    {

        IHeathMonster h = other.gameObject.GetComponent<IHeathMonster>();

        if (h !=null)
        {
            Vector3 pos = other.gameObject.transform.position;

            this.PostEvent(EventID.Hit_Effect, pos);

            h.TakeDamages(atk);
        }

    }
}
