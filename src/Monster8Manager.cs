/*
 * Owns one pooled monster's life cycle: it builds level-scaled stats, initializes the components
 * that read them, and runs a random invisibility cycle while the monster walks. Death by damage or
 * by the kill-all broadcast goes through MonsterDie, which pays gold, announces the death and
 * clears every helper. SetPooling does the same cleanup without reward or event. Each Init adds
 * the kill-all listener and both exit paths remove it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using ObServerDispatcher;
public class Monster8Manager : MonoBehaviour
{
    [SerializeField]
    Monster8TakeSkill monster8TakeSkill;

    [SerializeField]
    string id;

    [SerializeField]
    BoxCollider2D boxCollider;

    ArrayList arrL;

    System.Action<Component, object> at;


    public Monster monster;

    Monster monsterBase;

    public bool isDie;

    void Awake()
    {
        monsterBase = Singleton<Manager>.Instance.GetMonsterById(id);
    }

    void Start()
    {
        SoundManager.Instance.InitMonster(id);
    }

    public void Init(int level)
    {
        at = (sender, param) => StartCoroutine("CallBackEventBossDie");

        this.RegisterListener(EventID.Kill_All_Monster, at);


        // Each level above 1 adds 20% of the base hp and attack, truncated. Example: base hp 100
        // at level 3 gives 100 + (int)(100 * 2 * 0.2) = 140; level 1 keeps the base values.
        monster = new Monster(monsterBase.id, monsterBase.hp + (int)(monsterBase.hp * (level - 1) * 0.2f), monsterBase.atk + (int)(monsterBase.atk * (level - 1) * 0.2f), monsterBase.gold, monsterBase.speedM, monsterBase.speedA, monsterBase.speedAnim);

        // These run after monster is built because each of them reads it.
        GetComponent<Monster8Health>().Init();

        GetComponent<Monster8Atk>().Init();

        GetComponent<Monster8Anim>().Init(monster.speedAnim);



        isDie = false;

        monster8TakeSkill.RemoveSkillFreeze();
        monster8TakeSkill.RemoveSkillSlow();

        // Activation must come before the StartCoroutine below, which Unity refuses on an inactive
        // object.
        gameObject.SetActive(true);

        // Every spawn, the first and each reuse from the pool, starts the invisibility cycle
        // visible and hittable.
        boxCollider.enabled = true;
        StartCoroutine("CallInvisible");
    }

    public void MonsterDie()
    {
        // Halts the invisibility cycle and any pending kill-all death, so a monster killed by
        // damage during that delay does not die a second time.
        StopAllCoroutines();
        CancelInvoke();

        ArrayPoinAtkPlayerAoe.This.ReturnTarget(GetComponent<Monster8Move>().basePoin);

        GetComponent<Monster8Move>().basePoin = null;

        if (SceneManager.GetActiveScene().name != "Trial")
        {
            Singleton<Manager>.Instance.GiftGold(monster.gold);
        }

        isDie = true;

        // The event carries gold first, then position.
        arrL = new ArrayList();
        arrL.Add(monster.gold);
        arrL.Add(transform.position);

        this.PostEvent(EventID.Mons_Die, arrL);




        monster8TakeSkill.RemoveSkillFreeze();
        monster8TakeSkill.RemoveSkillSlow();

        GetComponent<Monster8Atk>().Clear();

        GetComponent<Monster8Move>().Clear();


        this.RemoveListener(EventID.Kill_All_Monster, at);

        gameObject.SetActive(false);
    }

    public void SetPooling()
    {
        ArrayPoinAtkPlayerAoe.This.ReturnTarget(GetComponent<Monster8Move>().basePoin);
        GetComponent<Monster8Move>().basePoin = null;
        // A pooled monster no longer answers the kill-all or air-strike events.
        this.RemoveListener(EventID.Kill_All_Monster, at);
        isDie = true;

        monster8TakeSkill.RemoveSkillFreeze();
        monster8TakeSkill.RemoveSkillSlow();

        GetComponent<Monster8Atk>().Clear();
        GetComponent<Monster8Move>().Clear();
        gameObject.SetActive(false);
    }




    IEnumerator CallBackEventBossDie()
    {
        yield return new WaitForSeconds(Random.Range(0f, 1f));
        MonsterDie();
    }








    IEnumerator CallInvisible()
    {
        yield return new WaitForSeconds(Random.Range(1f, 3f));
        SetInvisible();
    }

    /// <summary>
    /// Runs only while the monster still walks; once it stops to attack, the chain of Invoke calls
    /// ends. Each call schedules its own undo 6 to 11 seconds later and the next call 5 to 10
    /// seconds later, so these windows can overlap.
    /// </summary>
    private void SetInvisible()
    {
        if (GetComponent<Monster8Move>().isMove)
        {
            StartCoroutine("RemoveInvisible");

            GetComponent<Monster8Anim>().AnimInvisible();
            GetComponent<Monster8Move>().IsInvisible = true;

            float time = Random.Range(5f, 10f);

            Invoke("SetInvisible", time);
        }
    }


    IEnumerator RemoveInvisible()
    {
        yield return new WaitForSeconds(Random.Range(6f, 11f));

        GetComponent<Monster8Anim>().RemoveInvisible();
        boxCollider.enabled = true;
        GetComponent<Monster8Move>().IsInvisible = false;
    }
}
