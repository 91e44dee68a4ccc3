/*
 * Tracks the boss's remaining health and calls the manager's death routine when it runs out,
 * draining the UI bar toward the latest fraction each frame. In the scene named Trial, it also
 * switches the boss to its upward movement once health falls to half.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Boss6HealthCtr : MonoBehaviour
{
    public Image healthBar;
    Boss6Manager bossManager;
    float amount;
    int curremt_health;

    // Start is called before the first frame update
    void Start()
    {
        bossManager = GetComponent<Boss6Manager>();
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
            // This check runs after the death check, so the killing hit sets moveUp too; with hp
            // 100, every hit leaving 50 or less sets it.
            if(SceneManager.GetActiveScene().name=="Trial")
            {
                if(amount <= 0.5f)
                {
                    GetComponent<Boss6Move>().moveUp = true;
                }
            }
        }

    }
    // Update is called once per frame
    void Update()
    {
        // The bar only ever drops, by 0.02 per frame; going from 1.0 to 0.5 takes 25 frames.
        if (healthBar.fillAmount > amount)
        {
            healthBar.fillAmount -= 0.02f;
        }
    }
}
