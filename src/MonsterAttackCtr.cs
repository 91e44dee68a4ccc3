/*
 * Drives one monster's repeating attack. After Init copies the Monster data from MonsterManager,
 * CallAttack starts a coroutine that posts Char_takedamages with the monster's atk, waits speedA
 * seconds and starts itself again. A Run_Skill_Freeze event starts a timed pause of that loop, and
 * Clear stops it. Init must run before CallAttack, because Attack reads the monster field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ObServerDispatcher;

public class MonsterAttackCtr : MonoBehaviour {

    private Monster monster;
    private MonsterManager monsManager;
    private bool isDie;
    private bool coroutineAtack;


    public void CallAttack()
    {
        StartCoroutine("Attack");
    }

    private void Awake()
    {
        this.RegisterListener(EventID.Run_Skill_Freeze, (sender, param) =>
        {
            CallBack_Event_Take_Skill_Freeze();
        });
    }

    private void Start()
    {
        monsManager = GetComponent<MonsterManager>();
    }

    IEnumerator Attack()
    {

        coroutineAtack = true;

        this.PostEvent(EventID.Char_takedamages, monster.atk);
        yield return new WaitForSeconds(monster.speedA);

        // Each pass ends by starting a fresh "Attack" instead of looping, so
        // StopCoroutine("Attack") by name finds the pending one.
        StartCoroutine("Attack");
    }

    public void Init()
    {
        monster = GetComponent<MonsterManager>().monster;
    }

    void CallBack_Event_Take_Skill_Freeze() {
        // Unity cannot start coroutines on an inactive object, so an inactive monster ignores the
        // freeze.
        if (gameObject.activeSelf) {
            StopCoroutine("Take_Skill_Freeze");
            StartCoroutine("Take_Skill_Freeze");
        }
        
    }

    /// <summary>
    /// Freeze stops attacks for a fixed 6 seconds, no matter when End_Skill_Freeze arrives. A
    /// second freeze inside that window replaces the pending restart.
    /// </summary>
    IEnumerator Take_Skill_Freeze() {
        print("call");
        // The pause only happens if an attack loop has started since the last Clear; otherwise the
        // freeze does nothing.
        if (coroutineAtack) {
            StopCoroutine("Attack");
            yield return new WaitForSeconds(6);
            StartCoroutine("Attack");
        }
        
    }

    public void Clear()
    {
        if (coroutineAtack)
        {
            StopCoroutine("Attack");
            coroutineAtack = false;
        }
    }
}
