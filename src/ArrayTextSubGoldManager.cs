/*
 * Shows a floating gold-cost text each time a shot posts Sub_Gold_Cost_Shot, as BulletManager does
 * with the bullet's cost. It reuses disabled Text elements and instantiates a new one from the
 * prefab only when all are enabled.
 */
using UnityEngine;
using ObServerDispatcher;
using System.Collections.Generic;
using UnityEngine.UI;

public class ArrayTextSubGoldManager : MonoBehaviour
{
    int cost;
    [SerializeField]
    GameObject txtElem;

    List<Text> list_Text;

    void Start()
    {
        this.RegisterListener(EventID.Sub_Gold_Cost_Shot, (sender, param) => CallBackEventMissShot(param));
    }

    void CallBackEventMissShot(object param)
    {
        cost = (int)param;
        // A cost of zero or less shows nothing.
        if (cost > 0)
        {
            // The list is created lazily on the first positive cost.
            if (list_Text == null)
            {
                list_Text = new List<Text>();
            }

            foreach (Text txt in list_Text)
            {
                // A disabled Text counts as free; it gets the new cost and is shown again.
                if (txt.enabled == false)
                {
                    txt.gameObject.GetComponent<Text_SubGold_MissShot>().SetParament(cost);
                    txt.enabled = true;
                    return;
                }
            }

            GameObject go = Instantiate(txtElem, Vector3.zero, Quaternion.identity) as GameObject;
            // Passing false keeps the prefab's local layout under this parent instead of its world
            // position.
            go.transform.SetParent(this.transform, false);
            go.GetComponent<Text_SubGold_MissShot>().SetParament(cost);
            list_Text.Add(go.GetComponent<Text>());
        }
    }
}
