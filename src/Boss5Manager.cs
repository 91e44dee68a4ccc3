/*
 * Looks up the boss's Monster data by bossid in Awake, before the health and move components read
 * it in their Start. Damage goes to Boss5HealthCtr with a colour flash; on death Boss5Move is
 * stopped and the die trigger fires.
 */
using UnityEngine;

public class Boss5Manager : MonoBehaviour
{
    [SerializeField] private string bossid;
    public Monster boss;
    [SerializeField] private Animator anm;
    [SerializeField] private BossColorCtr bosscolor;


    private void Awake()
    {
        boss = Manager.Instance.GetMonsterById(bossid);
    }

    public void TakeDamages(int damages)
    {
        GetComponent<Boss5HealthCtr>().SubHealth(damages);
        StartCoroutine(bosscolor.ChangeColor());
    }

    public void BossDie()
    {
        GetComponent<Boss5Move>().isDie = true;
        anm.SetTrigger("die");

    }
}
