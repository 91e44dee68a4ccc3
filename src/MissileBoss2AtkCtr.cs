/*
 * Damages the character when this missile's trigger touches an object tagged Character, then
 * destroys the object that holds MissileBossManager.
 */
using UnityEngine;
using ObServerDispatcher;

public class MissileBoss2AtkCtr : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D coll) {
        if (coll.gameObject.tag == "Character")
        {
            MissileBossManager scMisley = GetComponentInParent<MissileBossManager>();
    
            int atk;
            // A small missile deals half of its bullet attack using integer division, so an atk of
            // 15 becomes 7.
            if (scMisley.isSmall)
            {
                atk = scMisley.missle.atk / 2;
            }
            else {
                atk = scMisley.missle.atk ;
            }

            this.PostEvent(EventID.Char_takedamages, atk);
            Destroy(scMisley.gameObject);
        }
    }
}
