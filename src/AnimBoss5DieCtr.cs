/*
 * Two public hooks for the boss death sequence: one broadcasts Kill_All_Monster, the other
 * destroys the boss object and then posts Killed_Boss.
 */
using ObServerDispatcher;
using UnityEngine;

public class AnimBoss5DieCtr : MonoBehaviour
{
    [SerializeField] private GameObject boss;
    public void KillMonster()
    {
        this.PostEvent(EventID.Kill_All_Monster);
    }

    public void End()
    {
        Destroy(boss);
        this.PostEvent(EventID.Killed_Boss);
    }
}
