/*
 * Fires one shot per attack call, choosing between the bullet1 and bullet2 prefabs with even odds
 * and spawning it unrotated at trInit.
 */
using UnityEngine;

public class Boss4Atk : MonoBehaviour
{
    [SerializeField]
    GameObject bullet1;
    [SerializeField]
    GameObject bullet2;
    [SerializeField]
    GameObject bullet3;
    [SerializeField]
    Transform trInit;
   
    public void Event_Anim_Attack()
    {
        // Integer Random.Range excludes the max, so rd is 0 or 1.
        int rd = Random.Range(0, 2);
        if (rd==0)
        {
            GameObject go = Instantiate(bullet1, trInit.position, Quaternion.identity);
        }
        else if(rd ==1)
        {
            GameObject go = Instantiate(bullet2, trInit.position, Quaternion.identity);
        }
       

    }
}
