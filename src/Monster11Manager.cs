/*
 * Sets up and tears down one monster. Init builds stats scaled by level, subscribes to
 * Kill_All_Monster and initialises the attack, health and animation components. MonsterDie returns
 * the monster's attack point, pays gold outside Trial, and posts Mons_Die with the gold and
 * position. It then clears skills, attack and movement and deactivates the monster.
 * Kill_All_Monster makes it die after a random delay of up to one second.
 */
using UnityEngine;
using ObServerDispatcher;
public class Monster11Manager : MonoBehaviour
{
    [SerializeField]
    private string id;
    public Monster monsterOri;
    public Monster MonsterBuff;
    public bool isDie;
    System.Collections.ArrayList arrL;
    System.Action<Component, object> at;
    private void Awake()
    {
        monsterOri = Manager.Instance.GetMonsterById(id);
    }

    public void Init(int lvl)
    {
        // Hp and atk rise by 20% of base per level above 1, truncated: hp 100 at level 3 becomes
        // 100 + 40 = 140. Other stats are copied unchanged.
        MonsterBuff = new Monster(monsterOri.id, monsterOri.hp + (int)(monsterOri.hp * (lvl - 1) * 0.2f), monsterOri.atk + (int)(monsterOri.atk * (lvl - 1) * 0.2f), monsterOri.gold, monsterOri.speedM, monsterOri.speedA, monsterOri.speedAnim);
        at = (sender, param) => StartCoroutine(CallBackEventBossDie());
        this.RegisterListener(EventID.Kill_All_Monster, at);
        isDie = false;
        this.GetComponent<Monster11Atk>().Init();
        this.GetComponentInChildren<Monster11Health>().Init();
        this.GetComponentInChildren<Monster11Anim>().Init(MonsterBuff.speedAnim);
    }


    public void MonsterDie()
    {
        ArrayPoinTargetManager.This.ReturnTarget(this.GetComponent<Monster11Move>().basePoin);
        this.GetComponent<Monster11Move>().basePoin = null;    
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "Trial")
        {
            Manager.Instance.GiftGold(MonsterBuff.gold);//thêm gold trốg
        }
        isDie = true;

        arrL = new System.Collections.ArrayList();
        arrL.Add(MonsterBuff.gold);
        arrL.Add(this.transform.position);
        this.PostEvent(EventID.Mons_Die, arrL);
        
        this.GetComponent<Monster11TakeSkill>().RemoveSkillFreeze();
        this.GetComponent<Monster11TakeSkill>().RemoveSkillSlow();
        this.GetComponent<Monster11Atk>().Clear();
        this.GetComponent<Monster11Move>().Clear();
        this.gameObject.SetActive(false);
        // Init registers a fresh handler each time, so removing this one here keeps it from
        // staying subscribed.
        this.RemoveListener(EventID.Kill_All_Monster, at);
    }//hết die

    System.Collections.IEnumerator CallBackEventBossDie()
    {
        yield return new WaitForSeconds(Random.Range(0f, 1f));       
        MonsterDie();
    }
}
