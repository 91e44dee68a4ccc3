/*
 * Shows a reward element where a monster or robot dies, reusing a pool of these elements. On
 * Mons_Die or Robo_Die it unpacks the gold and position from the event and hands them to the first
 * pooled element whose GetStatus returns false. A new element is instantiated from the prefab,
 * parented here and added to the pool only when none is free.
 */
using UnityEngine;
using System.Collections;
using ObServerDispatcher;

public class ArrListContKillMonsterCtr : MonoBehaviour
{
    [SerializeField]
    GameObject coinKillMonsterElem;

    ArrayList arrCoinKill;

    void Start()
    {
        this.RegisterListener(EventID.Mons_Die, (sender, param) => CallBackMonsterDie(param));
        this.RegisterListener(EventID.Robo_Die, (sender, param) => CallBackMonsterDie(param));
        arrCoinKill = new ArrayList<CoinKillMonsterCtr>();
    }

    void CallBackMonsterDie(object param)
    {
        // The payload must be an ArrayList with the gold as an int at index 0 and the position as
        // a Vector3 at index 1; any other shape throws an InvalidCastException.
        ArrayList arr = (ArrayList)param;
        Vector3 vec = (Vector3)arr[1];
        int gold = (int)arr[0];
        if (arrCoinKill.Count > 0)
        {
            foreach (CoinKillMonsterCtr e in arrCoinKill)
            {
                if (e.GetStatus() == false)
                {
                    e.SetParam(gold, vec);
                    return;
                }
            }
        }
        // Reached when the pool is empty or every element is still busy.
        GameObject goTemp = Instantiate(coinKillMonsterElem, Vector3.zero, Quaternion.identity) as GameObject;
        goTemp.transform.SetParent(gameObject.transform);
        CoinKillMonsterCtr newItem = goTemp.GetComponent<CoinKillMonsterCtr>();
        arrCoinKill.Add(newItem);
        newItem.SetParam(gold, vec);
    }

    /// <summary>
    /// This generic subclass adds no members, so the pool still holds plain objects and the foreach
    /// casts each one to CoinKillMonsterCtr.
    /// </summary>
    class ArrayList<T> : ArrayList { }
}
