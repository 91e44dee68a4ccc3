/*
 * Builds the mission scene: it first calls Gameplay.BuildCommon, then relies on Gameplay.Canvas
 * and Gameplay.World to place the wave status bar, two monster doors, the boss door and the result
 * panels. The monster prefabs are created once and shared by both doors, and the boss prefabs go
 * into a six-slot array. Result nests both outcome panels inside one inactive Content object under
 * ResultManager, and ClipStars turns a win clip's number into lit stars.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    // Map1 (build index 3), the mission scene of every map: the shared gameplay objects, GameManager (starting
    // last), the wave status bar, two doors, the boss door and the result panels.
    public static class Map1Scene
    {
        public static void Build()
        {
            // Must run first, because it sets Gameplay.Canvas and Gameplay.World, which the rest
            // of this method uses.
            Gameplay.BuildCommon();
            // The execution order is registered before GameManager is added.
            EngineHost.SetExecutionOrder(typeof(GameManager), 100);
            Editor.Obj("GameManager").AddComponent<GameManager>();

            GameObject status = Editor.Obj("Status", Gameplay.Canvas);
            StatusGameManager s = status.AddComponent<StatusGameManager>();
            Image bar = Editor.Image("Bar", status, "UI/bar");
            // Creates Flag1 through Flag5 and stores each in the matching field, flag1 through
            // flag5.
            for (int i = 1; i <= 5; i++)
            {
                GameObject flag = Editor.Image("Flag" + i, status, "UI/flag").gameObject;
                flag.AddComponent<RectTransform>();
                Editor.Set(s, "flag" + i, flag);
            }
            Editor.Set(s, "imgBar", bar, "imgAvataBoss", Editor.Image("Boss", status), "txtNameWave", Editor.Text("Stage", status));

            // One set of eight prefabs shared by both doors, so Door1 and Door2 reference the same
            // monster objects.
            GameObject[] monsters = MonsterPrefabs.Create();
            Door("Door1", -2f, monsters);
            Door("Door2", 2f, monsters);
            GameObject[] b = BossPrefabs.Create();
            // Six slots, the third left null; the five boss prefabs fill the others in order, b[2]
            // going to slot 3.
            Editor.Set(Editor.Obj("BossDoor", Gameplay.World, 0f, 2f).AddComponent<BossDoorManager>(), "gobs_boss",
                new[] { b[0], b[1], null, b[2], b[3], b[4] });
            Result();
        }

        // A door at the top; its five routes start there and end where the monsters look for an attack point.
        static void Door(string name, float x, GameObject[] monsters)
        {
            // Door1 is placed at (-2, 4) and Door2 at (2, 4).
            GameObject door = Editor.Obj(name, Gameplay.World, x, 4f);
            door.AddComponent<SpriteRenderer>().sprite = Editor.Sprite("Map/door");
            door.AddComponent<SpawnMonsterEffect>();
            SpawnMonsterCtr s = door.AddComponent<SpawnMonsterCtr>();
            // monster_type1 through monster_type8 take monsters[0] through monsters[7], that is
            // mon1 through mon8.
            for (int i = 0; i < 8; i++) Editor.Set(s, "monster_type" + (i + 1), monsters[i]);
            // The routes scale and mirror with x; for Door1 (x = -2), arrPost3 runs (-2, 4),
            // (-0.8, 3), (-0.8, 0.5) and arrPost5 runs (-2, 4), (0.8, 2.5), (-0.4, 0.5), while
            // Door2 mirrors them.
            Editor.Set(s, "arrPost1", Route(x, 4f, x, 1f), "arrPost2", Route(x, 4f, x, 2.5f, 0f, 1.5f),
                "arrPost3", Route(x, 4f, x * 0.4f, 3f, x * 0.4f, 0.5f), "arrPost4", Route(x, 4f, x * 1.4f, 2f, x, 0.5f),
                "arrPost5", Route(x, 4f, -x * 0.4f, 2.5f, x * 0.2f, 0.5f));
        }

        static Vector3[] Route(params float[] p)
        {
            // Values are read in x, y pairs at z 0; an odd count drops the last value, and
            // Route(x, 4f, x, 1f) gives two points.
            var r = new Vector3[p.Length / 2];
            for (int i = 0; i < r.Length; i++) r[i] = new Vector3(p[2 * i], p[2 * i + 1], 0f);
            return r;
        }

        // Result/Content holds the victory panel (stars lit by the win clips, reward, Next/Restart/Choose, wired by
        // VictoryPanelManager) and the lose panel (revive price, Revive/Restart/Choose).
        static void Result()
        {
            GameObject result = Editor.Obj("Result", Gameplay.Canvas);
            // Content, Victory and Lose all start inactive; ResultManager receives all three.
            GameObject content = Editor.Inactive(Editor.Obj("Content", result));
            GameObject win = Editor.Inactive(Editor.Obj("Victory", content));
            RuntimeAnimatorController clips = Editor.Anim(win);
            ClipStars stars = win.AddComponent<ClipStars>();
            stars.stars = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                stars.stars[i] = Editor.Inactive(Editor.Image("Star" + (i + 1), win, "UI/star").gameObject);
                // Clip "winN" plays once, for 1, on the trigger of the same name and calls
                // Light(N) at time 0, so "win2" lights two stars.
                clips.AddClip("win" + (i + 1), 1f, false).OnTrigger("win" + (i + 1)).Event(0f, "Light", i + 1);
            }
            Animator anim = win.GetComponent<Animator>();
            Editor.Set(win.AddComponent<VictoryPanelManager>(), "txtDesc", Editor.Text("Reward", win), "anm", anim,
                "btnNextMission", Gameplay.LabelButton("Next", win, null, "TIẾP", "NEXT"),
                "BtnRestartMission", Gameplay.LabelButton("Restart", win, null, "CHƠI LẠI", "RESTART"),
                "btnChooseMission", Gameplay.LabelButton("Choose", win, null, "CHỌN MÀN", "MISSIONS"));
            // SuccessCtr shares the victory panel's Animator, the one that holds the win clips.
            Editor.Set(result.AddComponent<SuccessCtr>(), "amn", anim, "cont", content);

            GameObject lose = Editor.Inactive(Editor.Obj("Lose", content));
            LosePopupManager lp = lose.AddComponent<LosePopupManager>();
            Editor.Set(lp, "txtCont", Editor.Text("Price", lose));
            Gameplay.LabelButton("Revive", lose, lp.Recovery, "HỒI SINH", "REVIVE");
            Gameplay.LabelButton("Restart", lose, lp.RestartMisson, "CHƠI LẠI", "RESTART");
            Gameplay.LabelButton("Choose", lose, lp.ChooseMission, "CHỌN MÀN", "MISSIONS");
            // The lose clip plays whenever the panel is enabled and raises EventAnim at its start.
            Editor.Anim(lose).AddClip("lose", 1f, false).OnEnable().Event(0f, "EventAnim");
            Editor.Set(lose.AddComponent<LoseCtr>(), "anm", lose.GetComponent<Animator>(), "cont", lose);
            Editor.Set(result.AddComponent<ResultManager>(), "cont", content, "panelVictory", win, "panelLose", lose);
        }
    }

    // Stands in for the win clips' curves: each lights its number of stars.
    public class ClipStars : MonoBehaviour
    {
        public GameObject[] stars;

        public void Light(int n)
        {
            // Shows the first n stars and hides the rest: n = 2 activates stars 0 and 1 and
            // deactivates star 2, n = 0 hides all of them, and n above the array length lights
            // every star.
            for (int i = 0; i < stars.Length; i++) stars[i].SetActive(i < n);
        }
    }
}
