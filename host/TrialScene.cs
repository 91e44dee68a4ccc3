using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    // Trial (build index 5), the tutorial play: the shared gameplay objects, GamePlayTutorialManager (starting last)
    // with two doors and the boss spawner, the weapon and skill hints (they pause the game and unlock the gun and
    // skill buttons) and the end panel that the "run" clip shows.
    public static class TrialScene
    {
        public static void Build()
        {
            Gameplay.BuildCommon();
            EngineHost.SetExecutionOrder(typeof(GamePlayTutorialManager), 100);
            GameObject[] m = MonsterPrefabs.Create(), b = BossPrefabs.Create();
            SpawnBossTutorial boss = Editor.Set(Editor.Obj("BossDoor", Gameplay.World, 0f, 2f).AddComponent<SpawnBossTutorial>(),
                "boss1", b[0], "boss2", b[1], "boss4", b[2], "boss5", b[3], "boss6", b[4]);
            Editor.Set(Editor.Obj("GamePlay").AddComponent<GamePlayTutorialManager>(), "SpawnBoss", boss,
                "SpawnMonster", new[] { Door("Door1", -1.5f, m), Door("Door2", 1.5f, m) });

            GameObject tutorial = Editor.Obj("Tutorial", Gameplay.Canvas);
            Editor.Set(tutorial.AddComponent<TutorialManager>(),
                "TutorWeapon", Hint("Weapon", tutorial, "CHẠM NÚT SÚNG ĐỂ ĐỔI VŨ KHÍ", "TAP THE GUN BUTTON TO CHANGE WEAPON"),
                "TutorSkill", Hint("Skill", tutorial, "CHẠM NÚT KỸ NĂNG ĐỂ DÙNG KỸ NĂNG", "TAP THE SKILL BUTTON TO USE A SKILL"),
                "btnChooseWeapon", Locked("ButtonGun"), "btnChooseSkill", Locked("ButtonSkill"));

            GameObject end = Editor.Obj("TutorialEnd", Gameplay.Canvas);
            Editor.Anim(end).AddClip("run", 1f, false).OnTrigger("run").Event(0f, "On");
            GameObject panel = Editor.Inactive(Editor.Obj("Panel", end));
            end.AddComponent<ClipActive>().target = panel;
            TutorialAnimCtr anim = Editor.Set(end.AddComponent<TutorialAnimCtr>(), "anm", end.GetComponent<Animator>());
            MenuScenes.Label("Title", panel, "KẾT THÚC CHƠI THỬ", "END OF THE TRIAL");
            Gameplay.LabelButton("ButtonMenu", panel, anim.Click, "VỀ MENU", "MENU");
        }

        // A door at the top; its five routes fan out to the middle of the field.
        static SpawnMonsterTutorial Door(string name, float x, GameObject[] monsters)
        {
            GameObject door = Editor.Obj(name, Gameplay.World, x, 4.5f);
            door.AddComponent<SpriteRenderer>().sprite = Editor.Sprite("Map/door");
            SpawnMonsterTutorial s = door.AddComponent<SpawnMonsterTutorial>();
            for (int i = 0; i < 8; i++) Editor.Set(s, "mon" + (i + 1), monsters[i]);
            for (int k = -2; k <= 2; k++)
                Editor.Set(s, "arrPost" + (k + 3), new[] { new Vector3(x, 4.5f, 0f), new Vector3(x + k * 0.6f, 2.5f, 0f), new Vector3(k * 0.8f, 1f, 0f) });
            return s;
        }

        // A hidden hint panel: shown by TutorialManager, it pauses the game until its OK button is pressed.
        static GameObject Hint(string name, GameObject parent, string vi, string en)
        {
            GameObject panel = Editor.Inactive(Editor.Obj(name, parent));
            TutorialChooseGun_Skill hint = panel.AddComponent<TutorialChooseGun_Skill>();
            MenuScenes.Label("Text", panel, vi, en);
            Gameplay.LabelButton("ButtonOk", panel, hint.RemovePause, "OK", "OK").onClick.AddListener(() => panel.SetActive(false));
            return panel;
        }

        // A HUD button that stays off until its hint shows.
        static Button Locked(string name)
        {
            Button button = Gameplay.Canvas.transform.FindChild(name).GetComponent<Button>();
            button.enabled = false;
            return button;
        }
    }
}
