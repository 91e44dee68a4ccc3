/*
 * Runs the boss death sequence: the mid call broadcasts Kill_All_Monster, and the end call
 * broadcasts Killed_Boss and destroys the boss.
 */
using UnityEngine;
using ObServerDispatcher;

public class AnimBoss2DieCtr : MonoBehaviour
{
    [SerializeField]
    GameObject boss;
    public void EventMidAnim()
    {
        this.PostEvent(EventID.Kill_All_Monster);

    }
    public void EventEndAnim()
    {
        this.PostEvent(EventID.Killed_Boss);
        Destroy(boss);
    }

}
