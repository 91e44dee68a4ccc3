/*
 * Tracks a Monster11's hit points and mirrors them on a health bar. Init copies hp from
 * Monster11Manager.MonsterBuff; TakeDamages plays a hit sound, subtracts the damage, sets the bar
 * to the remaining fraction and asks the manager to die once health is zero or less. Awake also
 * subscribes to Skill_Air_Sub_HealthMonster, whose int payload is applied as damage, and Remove
 * unsubscribes it.
 */
using ObServerDispatcher;
using UnityEngine;
using UnityEngine.UI;

public class Monster11Health : MonoBehaviour, IHeathMonster
{
    private Monster monster;
    public Image healthBar;
    private float amount;
    private int curremt_health;
    public System.Action<Component, object> at;

    [SerializeField] private Monster11Move monsterMove;
    [SerializeField] private Monster11Manager monsManager;

    private void Awake()
    {
        // The handler is kept in a field so RemoveListener gets the same delegate instance that
        // was registered.
        at = (sender, param) =>
        {
            TakeDamages((int)param);
        };
        this.RegisterListener(EventID.Skill_Air_Sub_HealthMonster, at);
    }

    public void Init()
    {
        print(monsManager.MonsterBuff.hp);
        monster = monsManager.MonsterBuff;
        healthBar.fillAmount = 1;
        amount = 1;
        curremt_health = monster.hp;
    }

    public void TakeDamages(int damages)
    {
        print(damages);
        SoundManager.Instance.HitMonster();
        curremt_health -= damages;
        // e.g. 45 of 60 hp left gives 0.75.
        amount = (float)curremt_health / (float)monster.hp;
        healthBar.fillAmount = amount;
        // Skips MonsterDie when the manager already reports isDie.
        if (curremt_health <= 0 && !monsManager.isDie)
        {
            monsManager.MonsterDie();
        }
    }

    public void Remove()
    {
        this.RemoveListener(EventID.Skill_Air_Sub_HealthMonster, at);
    }

    void REmove()
    {
        this.RemoveListener(EventID.Skill_Air_Sub_HealthMonster, at);
    }
}
