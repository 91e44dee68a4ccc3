/*
 * Hurts the character when a monster-10 bullet touches it, then destroys the whole bullet.
 */
using UnityEngine;
using ObServerDispatcher;

public class bulletMonster10Atk : MonoBehaviour
{
    [SerializeField]
    GameObject parent;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Character")
        {
            // The damage is the bullet's base atk times the manager's lvl; for example atk 5 at
            // lvl 3 posts 15.
            this.PostEvent(EventID.Char_takedamages, GetComponentInParent<BulletMonster10Manager>().bulletOri.atk * GetComponentInParent<BulletMonster10Manager>().lvl);
            Destroy(parent);  
        }
    }
}
