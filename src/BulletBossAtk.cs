/*
 * Damages the character when the bullet's trigger touches an object tagged Character, posting
 * Char_takedamages with the bullet's atk, then destroys the bullet through its parent manager.
 */
using ObServerDispatcher;
using UnityEngine;

public class BulletBossAtk : MonoBehaviour
{
    [SerializeField] private BulletBossManager parent;

    int atk;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Character")
        {
            if (parent.isBulletSmall)
            {
                // Small bullets deal half, by integer division: atk 7 gives 3.
                atk = parent.bullet.atk / 2;
            }
            else
            {
                atk = parent.bullet.atk;
            }
            this.PostEvent(EventID.Char_takedamages, atk);
            GetComponentInParent<BulletBossManager>().Destroy();
        }
    }
}
