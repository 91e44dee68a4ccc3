/*
 * Tracks the boss's remaining health and calls the manager's death routine when it runs out. The
 * UI bar is not set directly: each frame it drains toward the latest health fraction.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boss2HealthCtr : MonoBehaviour
{
    public Image healthBar;
    Boss2Manager bossManager;
    float amount;
    int curremt_health;

    // Start is called before the first frame update
    void Start()
    {
        bossManager = GetComponent<Boss2Manager>();
        curremt_health = bossManager.boss.hp;
        amount = 1;
    }

    public void SubHealth(int damages)
    {
        // Once health is at or below zero, further hits are ignored, so BossDie runs only once.
        if (curremt_health > 0)
        {
            curremt_health -= damages;
            // Fraction of max hp left: hp 100 hit for 30 gives 70 / 100 = 0.7.
            amount = (float)curremt_health / (float)bossManager.boss.hp;
            if (curremt_health <= 0)
            {
                print(curremt_health);
                bossManager.BossDie();
            }
        }

    }
    // Update is called once per frame
    void Update()
    {
        // The bar only ever drops, by 0.02 per frame; going from 1.0 to 0.7 takes 15 frames.
        if (healthBar.fillAmount > amount)
        {
            healthBar.fillAmount -= 0.02f;
        }
    }
}
