/*
 * Deals the monster's atk to the character repeatedly: Attack posts Char_takedamages, waits speedA
 * seconds and starts itself again, so damage continues until Clear or a freeze stops it. A freeze
 * event, while the object is active and an attack loop has begun, stops the loop and restarts it
 * after six seconds. Init must run before CallAttack because Attack reads monster.
 */
using System.Collections;
using System.Collections.Generic;
using ObServerDispatcher;
using UnityEngine;
using UnityEngine.UI;

public class Monster11Atk : MonoBehaviour
{
    private Monster monster;
    private bool isDie;
    private bool coroutineAtack;

    private void Awake()
    {
        this.RegisterListener(EventID.Run_Skill_Freeze, (sender, param) =>
        {
            CallBack_Event_Take_Skill_Freeze();
        });
    }

    public void CallAttack()
    {
        StartCoroutine("Attack");
    }

    IEnumerator Attack()
    {
        // coroutineAtack becomes true only here and false only in Clear, so it records that a loop
        // has begun.
        coroutineAtack = true;
        print(monster.atk);
        this.PostEvent(EventID.Char_takedamages, monster.atk);
        yield return new WaitForSeconds(monster.speedA);
        // Each cycle starts a new coroutine by name, so StopCoroutine with that name can end the
        // loop.
        StartCoroutine("Attack");
    }

    public void Init()
    {
        monster = GetComponent<Monster11Manager>().MonsterBuff;
    }

    private void CallBack_Event_Take_Skill_Freeze()
    {
        if (gameObject.activeSelf)
        {
            // A second freeze replaces the pending pause, so only one restart of Attack follows.
            StopCoroutine("Take_Skill_Freeze");
            StartCoroutine("Take_Skill_Freeze");
        }
    }

    IEnumerator Take_Skill_Freeze()
    {
        print("call");
        // Without a started loop the freeze does nothing, so it cannot start attacks early.
        if (coroutineAtack)
        {
            StopCoroutine("Attack");
            yield return new WaitForSeconds(6);
            StartCoroutine("Attack");
        }
    }

    public void Clear()
    {
        if(coroutineAtack)
        {
            StopCoroutine("Attack");
            coroutineAtack = false;
        }
    }
}
