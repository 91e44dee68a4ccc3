/*
 * Owns a pooled monster's lifetime: Awake fetches base stats by id, and Init builds level-scaled
 * stats, resets the sibling health, attack and animation parts and activates the object.
 * MonsterDie or SetPooling then returns its target point, clears skills and deactivates it.
 * Between Init and either exit it listens for the kill-all event, which kills it after a random
 * delay. A death posts the gold and position to listeners such as the blood effects.
 */
using UnityEngine;
using System.Collections;

public class MonsterManager : MonoBehaviour {

    [SerializeField]
    private MonsterTakeSkillManager monsterTakeSkill;

    [SerializeField]
    private string id;

    public Monster monster;

    private Monster monsterBase;

    public bool isDie;

    System.Collections.ArrayList arrL;

    [SerializeField]
    private bool isRobo;
    void Awake()
    {
        monsterBase = Manager.Instance.GetMonsterById(id);
        // Built once and kept in a field so each RemoveListener call passes the same delegate that
        // Init registered.
        at = (Component sender, object param) =>
        {
            StartCoroutine(CallBackEventBossDie());
        };
    }

	void Start()
	{
        SoundManager.Instance.InitMonster(id);	
	}

    public void Init(int level)
    {
        ObServerDispatcher.ObDispatcherExtension
            .RegisterListener(this, EventID.Kill_All_Monster, at);
        // Hp and atk grow by 20% of base per level above 1, truncated: base hp 100 at level 3
        // gives 100 + (int)(100 * 2 * 0.2) = 140.
        monster = new Monster(
                monsterBase.id , 
                monsterBase.hp + (int) ( monsterBase.hp * (level - 1) * 0.2f), 
                monsterBase.atk + (int)(monsterBase.atk * (level - 1) * 0.2f),  
                monsterBase.gold, 
                monsterBase.speedM, 
                monsterBase.speedA, 
                monsterBase.speedAnim);

        // Runs after monster is assigned because MonsterHeathCtr.Init reads monsManager.monster.
        GetComponent<MonsterHeathCtr>().Init();
        GetComponent<MonsterAttackCtr>().Init();
        GetComponent<MonsterAnimCtr>().Init(monster.speedAnim);
        isDie = false;
        monsterTakeSkill.RemoveSkillFreeze();
        monsterTakeSkill.RemoveSkillSlow();
        gameObject.SetActive(true);
    }

    public void MonsterDie()
    {
		if (!GetComponent<MonsterMove> ().isAoe) {
			ArrayPoinTargetManager.This.ReturnTarget(GetComponent<MonsterMove>().basePoin);
		} else {
			ArrayPoinAtkPlayerAoe.This.ReturnTarget(GetComponent<MonsterMove>().basePoin);
		}
        GetComponent<MonsterMove>().basePoin = null;
        // Gold is granted in every scene except the one named Trial.
        if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "Trial") {
            Manager.Instance.GiftGold(monster.gold);
        }
        
        isDie = true;
        // Index 0 holds gold and index 1 the position; OnCallInitBlood reads index 1 as a Vector3.
        arrL = new System.Collections.ArrayList();
        arrL.Add(monster.gold);
        arrL.Add(transform.position);
        if (isRobo)
        {
            ObServerDispatcher.ObDispatcherExtension.PostEvent(this, EventID.Robo_Die,arrL);
        }
        else
        {
            ObServerDispatcher.ObDispatcherExtension.PostEvent(this, EventID.Mons_Die, arrL);
        }
        monsterTakeSkill.RemoveSkillFreeze();
        monsterTakeSkill.RemoveSkillSlow();
        GetComponent<MonsterAttackCtr>().Clear();
        GetComponent<MonsterMove>().Clear();
        // Deactivating also stops any pending CallBackEventBossDie coroutine on this object.
        gameObject.SetActive(false);
        ObServerDispatcher.ObDispatcherExtension
            .RemoveListener(this, EventID.Kill_All_Monster, at);
    }

    /// <summary>
    /// Returns to the pool without reward or death event.
    /// </summary>
    public void SetPooling()
    {
        if (!GetComponent<MonsterMove>().isAoe) {
            ArrayPoinTargetManager.This.ReturnTarget(GetComponent<MonsterMove>().basePoin);
        } else {
            ArrayPoinAtkPlayerAoe.This.ReturnTarget(GetComponent<MonsterMove>().basePoin);
        }
        GetComponent<MonsterMove>().basePoin = null;
        // A pooled monster no longer answers the kill-all or air-strike events.
        ObServerDispatcher.ObDispatcherExtension
            .RemoveListener(this, EventID.Kill_All_Monster, at);
        isDie = true;
        monsterTakeSkill.RemoveSkillFreeze();
        monsterTakeSkill.RemoveSkillSlow();
        GetComponent<MonsterAttackCtr>().Clear();
        GetComponent<MonsterMove>().Clear();
        gameObject.SetActive(false);
    }


    System.Action<Component, object> at;

    IEnumerator CallBackEventBossDie() {
        // A random delay of up to one second spreads out deaths when kill-all hits many monsters
        // at once.
        yield return new WaitForSeconds(Random.Range(0.0f, 1.0f));
        MonsterDie();
    }
}
