/*
 * Repeats an attack on the player at the monster's attack interval and pauses it for three seconds
 * on a freeze broadcast. Init must run first, since each attack reads damage and interval from
 * Monster8Manager. isAtk records that the loop has started, which lets Clear and the freeze pause
 * stop it.
 */
using UnityEngine;
using System.Collections;
using ObServerDispatcher;

public class Monster8Atk : MonoBehaviour {
    Monster8Manager mons8Manager;

    System.Action<Component, object> ation_Freeze;

    bool isAtk;

    void Awake()
    {
        ation_Freeze = (sender, param) => CallBack_Event_Take_Skill_Freeze();

        this.RegisterListener(EventID.Run_Skill_Freeze, ation_Freeze);
    }
    void CallBack_Event_Take_Skill_Freeze()
    {
        if (gameObject.activeSelf)
        {
            // Started by name so it can be matched with the by-name StopCoroutine calls. A second
            // freeze replaces the pending pause, so only one restart of Attack follows.
            StopCoroutine("Take_Skill_Freeze");
            StartCoroutine("Take_Skill_Freeze");
        }
    }

    IEnumerator Take_Skill_Freeze()
    {
        print("call");
        if (isAtk)
        {
            StopCoroutine("Attack");
            yield return new WaitForSeconds(3f);
            StartCoroutine("Attack");
        }
    }
    public void CallAtk()
    {
        StartCoroutine("Attack");
    }

    /// <summary>
    /// Each round posts damage at once, then waits speedA seconds and starts a fresh copy by name,
    /// which is what StopCoroutine("Attack") can reach.
    /// </summary>
    IEnumerator Attack()
    {
        isAtk = true;

        this.PostEvent(EventID.Char_takedamages, mons8Manager.monster.atk);


        yield return new WaitForSeconds(mons8Manager.monster.speedA);
        StartCoroutine("Attack");
    }

    public void Init()
    {
        mons8Manager = GetComponent<Monster8Manager>();
    }

    public void Clear()
    {
        if (isAtk)
        {
            StopCoroutine("Attack");
            isAtk = false;
        }
    }
}
