/*
 * Tracks the boss's hit points and eases a UI bar toward the remaining fraction. SubHealth lowers
 * the count and, the first time it reaches zero or below, calls BossDie. Update shrinks the bar by
 * 0.02 per frame while it is above the target.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boss5HealthCtr : MonoBehaviour
{
    public Image healthBar;
    private Boss5Manager bossManager;

    private float amount;
    int curremt_health;

    private void Start()
    {
        bossManager = GetComponent<Boss5Manager>();
        curremt_health = bossManager.boss.hp;
        amount = 5;
    }

    public void SubHealth(int damages)
    {
        // Once health is zero or less, further hits change nothing and BossDie is not called
        // again.
        if (curremt_health > 0)
        {
            curremt_health -= damages;
            // e.g. 30 of 120 hp left gives 0.25.
            amount = (float)curremt_health / (float)bossManager.boss.hp;
            if (curremt_health <= 0)
            {
                print(curremt_health);
                bossManager.BossDie();
            }
        }
    }

    void Update()
    {
        if (healthBar.fillAmount > amount)
        {
            healthBar.fillAmount -= 0.02f;
        }
    }
}
