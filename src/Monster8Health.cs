/*
 * Tracks a monster's remaining health, shows it as a fill fraction on a UI image, and asks
 * Monster8Manager to kill the monster once health reaches zero; air-strike broadcasts are applied
 * as damage too.
 */
using UnityEngine;
using UnityEngine.UI;
using ObServerDispatcher;
public class Monster8Health : MonoBehaviour , IHeathMonster {

    public Image healthBar;

    [SerializeField]
    Monster8Move monsterMove;

    Monster8Manager mons8Manager;

    float amount;
    int curremt_health;

    System.Action<Component, object> at;

    void Awake()
    {
        at = (sender, param) => TakeDamages((int)param);

        this.RegisterListener(EventID.Skill_Air_Sub_HealthMonster, at);
    }
    void Start()
    {
        amount = 1f;

        healthBar.fillAmount = 1f;
    }

    public void Init() {
        mons8Manager = GetComponent<Monster8Manager>();
        curremt_health = mons8Manager.monster.hp;
        healthBar.fillAmount = 1f;
        amount = 1;
    }

    public void TakeDamages(int damages) {
        SoundManager.Instance.HitMonster();
        curremt_health -= damages;
        // Example: hp 500 after 600 damage gives -0.2, which the Image clamps to an empty bar. The
        // isDie check keeps a pooled or dead monster from dying twice.
        amount = (float)curremt_health / mons8Manager.monster.hp;
        healthBar.fillAmount = amount;
        if (curremt_health <= 0 && !mons8Manager.isDie)
        {
            mons8Manager.MonsterDie();
        }
    }
}
