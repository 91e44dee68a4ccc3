/*
 * Acts as the hub for one boss: it loads its stats by bossid and sends damage to the health
 * component with a hit flash. On death it halts movement, disables the collider, shows the death
 * animation object and turns off attacks.
 */
using UnityEngine;

public class Boss4Manager : MonoBehaviour
{
    [SerializeField]
    string bossid;
    [SerializeField]
    AnimBoss4DieCtr anmBoss4DieCtr;
    [SerializeField]
    Boss4Atk boss4AtkCtr;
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
        GetComponent<Boss4HealthCtr>().SubHealth(damages);
        StartCoroutine(bosscolor.ChangeColor());
    }
    public void BossDie()
    {
        GetComponent<Boss4Move>().isDie = true;
        // Disabling the collider stops further hits from reaching the boss.
        GetComponent<BoxCollider2D>().enabled = false;
        anmBoss4DieCtr.gameObject.SetActive(true);
        boss4AtkCtr.gameObject.SetActive(false);
    }
}
