/*
 * Acts as the hub for one boss: it loads its stats by bossid and sends damage to the health
 * component with a hit flash. On death it halts movement, disables the collider, shows the death
 * animation object and turns off attacks.
 */
using UnityEngine;

public class Boss2Manager : MonoBehaviour
{
    [SerializeField]
    string bossid;
    [SerializeField]
    AnimBoss2DieCtr anmBoss2DieCtr;
    [SerializeField]
    Boss2Atk boss2AtkCtr;
   public Monster boss;
    [SerializeField]
    BossColorCtr bosscolor;
    private void Awake()
    {
        // Runs in Awake so the stats exist before the health and move components read them in
        // Start.
        boss = Manager.Instance.GetMonsterById(bossid);
    }
    public void TakeDamages(int damages)
    {
        GetComponent<Boss2HealthCtr>().SubHealth(damages);
        StartCoroutine(bosscolor.ChangeColor());
    }
    public void BossDie()
    {
        GetComponent<Boss2Move>().isDie = true;
        // Disabling the collider stops further hits from reaching the boss.
        GetComponent<BoxCollider2D>().enabled = false;
        anmBoss2DieCtr.gameObject.SetActive(true);
        boss2AtkCtr.gameObject.SetActive(false);
    }
}
