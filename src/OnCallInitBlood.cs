/*
 * Spawns a death effect at a dying monster's position when the dispatcher posts Mons_Die or
 * Robo_Die, reusing inactive effect objects before creating new ones. Ordinary deaths pick one of
 * two blood prefabs at random and share a single pool, while robot deaths use their own pool. New
 * effects are parented under this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OnCallInitBlood : MonoBehaviour {

    [SerializeField]
    private GameObject blood1;
    [SerializeField]
    private GameObject blood2;

    [SerializeField]
    private GameObject Robodie;

   List<GameObject> list_Blood1;
    List<GameObject> list_Blood2;
    List<GameObject> list_BomRobo;
    
	void Start () {
        ObServerDispatcher.ObDispatcherExtension.RegisterListener(this, EventID.Mons_Die, (Component sender, object param) =>
        {
            CallBack(param);
        });
        ObServerDispatcher.ObDispatcherExtension.RegisterListener(this, EventID.Robo_Die, (Component sender, object param) =>
        {
            CallBack_RoboDie(param);
        });
    }


    void CallBack(object param)
    {
        // Expects the ArrayList built by MonsterManager.MonsterDie, where index 1 is the position.
        System.Collections.ArrayList Ar = (System.Collections.ArrayList)param;
        
        if(list_Blood1 == null)
        {
            list_Blood1 = new List<GameObject>();
        }

        // The first inactive effect is reused and the method returns, so the pool grows only when
        // every effect is active.
        foreach (var item in list_Blood1)
        {
            if (!item.activeSelf)
            {
                item.SetActive(true);
                item.transform.position = (Vector3)Ar[1];
                item.GetComponent<BloodMonsterCtr>().SetShow();
                return;
            }
        }
        GameObject blood;
        // The int overload excludes the upper bound, so this yields 1 or 2 with even odds.
        if(Random.Range(1,3) == 1)
        {
            blood = Instantiate(blood1, (Vector3)Ar[1], Quaternion.identity) as GameObject;
        }
        else
        {
            blood = Instantiate(blood2, (Vector3)Ar[1], Quaternion.identity) as GameObject;
        }
        list_Blood1.Add(blood);
        blood.transform.SetParent(transform);
        blood.GetComponent<BloodMonsterCtr>().SetShow();
	}

    /// <summary>
    /// Same reuse-or-create flow as CallBack, but with the robot explosion prefab and BomRobot.
    /// </summary>
    void CallBack_RoboDie(object param) {
        System.Collections.ArrayList Ar = (System.Collections.ArrayList)param;
        
        if (list_BomRobo == null)
        {
            list_BomRobo = new List<GameObject>();
        }

        foreach (var item in list_BomRobo)
        {
            if (!item.activeSelf)
            {
                item.SetActive(true);
                item.transform.position = (Vector3)Ar[1];
                item.GetComponent<BomRobot>().SetShow();
                return;
            }
        }
        var blood = Instantiate(Robodie, (Vector3)Ar[1], Quaternion.identity) as GameObject;
        list_BomRobo.Add(blood);
        blood.transform.SetParent(transform);
        blood.GetComponent<BomRobot>().SetShow();
    }
}
