/*
 * Fires one shot per attack call, picking one of two bullet prefabs with even odds and spawning it
 * unrotated at trInit.
 */
using UnityEngine;

public class Boss1Atk : MonoBehaviour
{
    [SerializeField]
    GameObject bullet1;
    [SerializeField]
    GameObject bullet2;

    [SerializeField]
    Transform trInit;
   
    public void Event_Anim_Attack()
    {
        // Integer Random.Range excludes the max, so this yields 0 or 1: 1 picks bullet1 and 0
        // picks bullet2.
        if (Random.Range(0, 2) == 1)
        {
            GameObject go = Instantiate(bullet1, trInit.position, Quaternion.identity);
        }
        else
        {
            GameObject go = Instantiate(bullet2, trInit.position, Quaternion.identity);
        }
    }
}
