/*
 * Pools hit effects for two events, Hit_Effect and Hit_Robot, each with its own list and prefab.
 * Each event passes a Vector3 position. The handler reuses the first pooled effect that is marked
 * free; if none is free, it instantiates a new one, parents it here and adds it to the pool.
 */
using ObServerDispatcher;
using System.Collections.Generic;
using UnityEngine;

public class ArrHit_Effect_Manager : MonoBehaviour
{
    List<HitMonsterCtr> List_Hit;
    public GameObject hit;

    List<HitRobot> List_HitRobot;
    public GameObject hitRobot;

    private void Start()
    {
        this.RegisterListener(EventID.Hit_Effect, (sender,param) =>  CallBack_Event_Init_HitEffect(param));
        this.RegisterListener(EventID.Hit_Robot, (sender, param) => CallBack_Event_Init_HitRobot(param));
    }
    void CallBack_Event_Init_HitEffect(object param)
    {
        if (List_Hit == null){
            List_Hit = new List<HitMonsterCtr>();
        }
        foreach (HitMonsterCtr arrhiteffect in List_Hit)
        {
            // A disabled animator is what marks a pooled hit effect as free.
            if (arrhiteffect.anm.enabled == false) {
                arrhiteffect.Init((Vector3)param);
                return;
            }
        }
        GameObject obj = Instantiate(hit);
        HitMonsterCtr h = obj.GetComponent<HitMonsterCtr>();
        List_Hit.Add(h);
        obj.transform.SetParent(this.transform);
        h.Init((Vector3)param);
    }
    void CallBack_Event_Init_HitRobot(object param)
    {
        if (List_HitRobot == null){
            List_HitRobot = new List<HitRobot>();
        }
        foreach (HitRobot arrhiteffect in List_HitRobot)
        {
            // For robot hits, a disabled sprite renderer marks the effect as free.
            if (!arrhiteffect.sprRender.enabled) {
                arrhiteffect.Init((Vector3)param);
                return;
            }
        }
        GameObject obj = Instantiate(hitRobot);
        print("robo");
        HitRobot h = obj.GetComponent<HitRobot>();
        List_HitRobot.Add(h);
        obj.transform.SetParent(this.transform);
        h.Init((Vector3)param);
    }
}
