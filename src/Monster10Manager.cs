/*
 * Holds the monster's base data, loaded by monid in Awake, and a level-scaled copy built in Init
 * that Monster10Health and Monster10Move read. On death it grants the base gold, posts Robo_Die or
 * Mons_Die with the gold and position, and deactivates the object. When the boss is killed, each
 * such monster dies after its own random delay of up to 1.3 seconds.
 */
using System.Collections;
using ObServerDispatcher;
using UnityEngine;

public class Monster10Manager : MonoBehaviour
{
    [SerializeField] private string monid;
    [SerializeField] private bool isRobo;

    public Monster monsOri;
    public Monster monsEdit;

    public int monsLvl;
    private System.Action<Component, object> at;

    private void Awake()
    {
        monsOri = Manager.Instance.GetMonsterById(monid);
    }

    private void Start()
    {
        this.RegisterListener(EventID.Killed_Boss, (sender, param) =>
        {
            // The random delay staggers the deaths instead of removing all monsters in one frame.
            Invoke("EventBossDie", Random.Range(0, 1.3f));
        });
    }

    public void Init(int lvl)
    {
        monsLvl = lvl;
        monsEdit = monsOri;
        // hp, atk and gold are multiplied by the level; e.g. level 3 turns hp 40 into 120.
        monsEdit.hp *= monsLvl;
        monsEdit.atk *= monsLvl;
        monsEdit.gold *= monsLvl;
        GetComponent<Monster10Health>().Init();
    }

    public void MonsterDie()
    {
        // The reward and the event payload both read monsOri.gold.
        Manager.Instance.GiftGold(GetComponent<Monster10Manager>().monsOri.gold);
        // Payload holds gold at index 0 and position at index 1.
        ArrayList arrList = new ArrayList();
        arrList.Add(GetComponent<Monster10Manager>().monsOri.gold);
        arrList.Add(transform.position);
        if (isRobo)
        {
            this.PostEvent(EventID.Robo_Die, arrList);
        }
        else
        {
            this.PostEvent(EventID.Mons_Die, arrList);
        }
        gameObject.SetActive(false);
       
    }

    private void EventBossDie()
    {
        MonsterDie();
    }

}
