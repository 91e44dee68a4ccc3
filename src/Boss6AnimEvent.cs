/*
 * Relays calls to the boss: ActiveSuperShield forwards to the parent Boss6Manager, Die posts
 * Killed_Boss and destroys the parent, and KillMonster posts Kill_All_Monster.
 */
using UnityEngine;
using ObServerDispatcher;

public class Boss6AnimEvent : MonoBehaviour
{
    public void ActiveSuperShield()
    {
        this.GetComponentInParent<Boss6Manager>().ActiveSkillSuperShield();
    }

    public void Die()
    {
        this.PostEvent(EventID.Killed_Boss);
        Destroy(this.transform.parent.gameObject);
    }

    public void KillMonster()
    {
        this.PostEvent(EventID.Kill_All_Monster);
    }
}
