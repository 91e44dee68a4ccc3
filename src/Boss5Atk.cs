/*
 * Spawns one bullet1 instance at trInit's position, with no rotation, each time Event_Anim_Attack
 * is called.
 */
using ObServerDispatcher;
using UnityEngine;

public class Boss5Atk : MonoBehaviour
{
    [SerializeField] private GameObject bullet1;
    [SerializeField] private Transform trInit;


    public void Event_Anim_Attack()
    {
        GameObject newObj = Instantiate(bullet1, trInit.position, Quaternion.identity);
    }
}
