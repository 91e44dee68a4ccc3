/*
 * Spawns the boss for a wave. On a GameManager_Call_DoorSpawn broadcast it takes the Wave from the
 * event payload and looks up that boss's Monster record through Manager.Instance. It then clones
 * the matching prefab from gobs_boss at (0, 2) and broadcasts Init_Boss for other listeners.
 */
using System.Collections.Generic;
using UnityEngine;
using ObServerDispatcher;

public class BossDoorManager : MonoBehaviour
{
    [SerializeField]
    GameObject[] gobs_boss;

    Wave wave;
    Monster boss;
    static Dictionary<string, int> cd;
    private void Awake()
    {
        // The payload is handed unchanged to CallBack, which requires it to be a Wave.
        this.RegisterListener(EventID.GameManager_Call_DoorSpawn, (sender, param) =>
        {
            CallBack(param);
        }
                                                        );
    }
    private void CallBack(object param)
    {
        // The cast throws if the payload is not a Wave.
        this.wave = (Wave)param;
        // The literal text "null" marks a wave with no boss; it is compared as a string, not as a
        // null reference.
        if (wave.bossid != "null")
        {

            this.boss = Manager.Instance.GetMonsterById(wave.bossid);

            print(boss);
            // A null lookup result, or an id that matches no case below, spawns nothing and posts
            // no Init_Boss.
            if (boss!= null)
            {
                // gobs_boss is indexed by boss number minus one: boss1 uses slot 0, boss4 slot 3
                // and boss6 slot 5, so the array must keep that order in the inspector.
                switch (boss.id)
                {
                    case "boss1":
                        {
                            // The prefab is cloned at world position (0, 2) with no rotation, and
                            // Init_Boss is posted right after.
                            Boss1Manager boss1Manager = Instantiate((Object)gobs_boss[0], new Vector2(0f, 2f), Quaternion.identity) as Boss1Manager;
                            this.PostEvent(EventID.Init_Boss);
                        }
                        break;
                    case "boss2":
                        {
                            Boss2Manager boss = Instantiate((Object)gobs_boss[1], new Vector2(0f, 2f), Quaternion.identity) as Boss2Manager;
                            this.PostEvent(EventID.Init_Boss);
                        }
                        break;
                    case "boss3":
                        {
                        }
                        break;
                    case "boss4":
                        {
                            Boss4Manager boss4Manager = Instantiate((Object)gobs_boss[3], new Vector2(0f, 2f), Quaternion.identity) as Boss4Manager;
                            this.PostEvent(EventID.Init_Boss);

                        }
                        break;
                    case "boss5":
                        {
                            Boss5Manager boss5Manager = Instantiate((Object)gobs_boss[4], new Vector2(0f, 2f), Quaternion.identity) as Boss5Manager;
                            this.PostEvent(EventID.Init_Boss);
                        }
                        break;
                    case "boss6":
                        {
                            Boss6Manager boss6Manager = Instantiate((Object)gobs_boss[5], new Vector2(0f, 2f), Quaternion.identity) as Boss6Manager;
                            this.PostEvent(EventID.Init_Boss);
                        }
                        break;

                }
            }
        }
        

    }

}
