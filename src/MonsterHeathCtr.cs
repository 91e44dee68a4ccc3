/*
 * Tracks a monster's remaining hit points and mirrors them on a fill image, reporting death to
 * MonsterManager. Damage also arrives through the dispatcher's air-skill event, whose parameter is
 * cast to int.
 */
using UnityEngine;
using UnityEngine.UI;

public class MonsterHeathCtr : MonoBehaviour, IHeathMonster {

    private Monster monster;

    public Image healthBar;

    [SerializeField]
    private MonsterMove monsterMove;

    private MonsterManager monsManager;

    private float amount;

    private int curremt_health;


    public System.Action<Component, object> at;

    void Awake()
    {
        at = (Component sender, object param) =>
        {
            TakeDamages((int)param);
        };
        ObServerDispatcher.ObDispatcherExtension
            .RegisterListener(this, EventID.Skill_Air_Sub_HealthMonster, at);
    }

    /// <summary>
    /// Called from MonsterManager.Init after the scaled Monster exists, so hp here already includes
    /// the level bonus.
    /// </summary>
    public void Init()
    {
        monsManager = GetComponent<MonsterManager>();
        monster = monsManager.monster;
        healthBar.fillAmount = 1.0f;
        amount = 1.0f;
        curremt_health = monster.hp;
    }

    public void TakeDamages(int damages)
    {
        SoundManager.Instance.HitMonster();
        curremt_health -= damages;
        // For hp 200 after a 50 hit, 150 / 200 = 0.75; the value goes negative after overkill.
        amount = (float)curremt_health / (float)monster.hp;
        healthBar.fillAmount = amount;
        // The isDie check stops a further hit on a dead monster from running MonsterDie again.
        if(curremt_health <= 0 && !monsManager.isDie)
        {
            monsManager.MonsterDie();
        }
    }

    public void Remove()
    {
        ObServerDispatcher.ObDispatcherExtension
            .RemoveListener(this, EventID.Skill_Air_Sub_HealthMonster, at);
    }

    void REmove()
    {
        ObServerDispatcher.ObDispatcherExtension
            .RemoveListener(this, EventID.Skill_Air_Sub_HealthMonster, at);
    }
}
