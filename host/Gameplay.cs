/*
 * Builds, through the Editor helpers and EngineHost prefabs, the objects that Map1Scene and the
 * Trial scene add their own objects to, and keeps Canvas, World, Character, Gun and Camera in
 * static fields for those later builders. BuildCommon's order matters: BuildCharacter sets
 * Character and Gun, BuildGun fills Gun and hands Character's transform to the barrel, Points and
 * BuildEffects parent under World, BuildHud sets Canvas, and SkillObjects.Build comes last.
 * Bullet, casing, effect, coin and cost prefabs are not children of World here; they are handed by
 * field to the pooling and manager components. Each call of BuildCommon overwrites the static
 * fields.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
    // What the gameplay scenes (Map1, Trial) share: the camera, the character at (0, -4) with its gun, bullets and
    // effects, the attack points, the HUD, then the skill objects (SkillObjects.Build, which reads the fields).
    public static class Gameplay
    {
        /// <summary>
        /// Set during BuildCommon (Camera and World first, Character and Gun in BuildCharacter,
        /// Canvas in BuildHud) and read afterwards by the scene builders, for example Map1Scene
        /// parents its status bar, doors and result panels under Canvas and World.
        /// </summary>
        public static GameObject Canvas, World, Character, Gun, Camera;

        /// <summary>
        /// Fourteen names; the first thirteen also name GunManager fields and sprites under Guns/,
        /// and every entry names an animator clip and bool in BuildGun.
        /// </summary>
        static readonly string[] guns = { "gun1", "gun2", "gun3", "gun4", "gun5", "gun6", "gun7", "gun8", "gun9", "gun10",
            "gun11", "gun12", "supergun", "danchum" };

        public static void BuildCommon()
        {
            // The camera sits at z -10 so that it sees the world objects, which are placed at z 0.
            Camera = Editor.Obj("Camera");
            Camera.tag = "MainCamera";
            Camera.transform.position = new Vector3(0f, 0f, -10f);
            Camera.AddComponent<UnityEngine.Camera>();
            Editor.Set(Camera.AddComponent<ShakeCamera>(), "camera", Camera);

            World = Editor.Obj("World");
            World.AddComponent<TouchToShot>();
            GameObject bg = Editor.Obj("Background", World);
            // Sprites("Map/bg", 9) yields the sprites Map/bg1 through Map/bg9 in that order.
            Editor.Set(bg.AddComponent<BackGroundManager>(), "sprMap", Sprites("Map/bg", 9), "Bg", bg.AddComponent<SpriteRenderer>());
            BuildCharacter();
            BuildGun();
            // Each triple is x, y, turn, so these 18 values make six points (P1 at (-1.6, -2.8)
            // with turn 2, P2 at (1.6, -2.8) with turn 0, and so on); the AoePoints below have
            // twelve values, so four points.
            Points<ArrayPoinTargetManager>("AttackPoints", -1.6f, -2.8f, 2, 1.6f, -2.8f, 0, -0.8f, -2.4f, 1, 0.8f, -2.4f, 1,
                -2.4f, -2.6f, 2, 2.4f, -2.6f, 0);
            Points<ArrayPoinAtkPlayerAoe>("AoePoints", -2.5f, -1f, 2, 2.5f, -1f, 0, -1f, -0.5f, 1, 1f, -0.5f, 1);
            BuildEffects();
            BuildHud();
            SkillObjects.Build();
        }

        // The character (hit target) with the red hit circle, the shield, the legs and the turning body.
        static void BuildCharacter()
        {
            // Placed at (0, -4) under World, so it moves with any change to World.
            Character = Editor.Obj("Character", World, 0f, -4f);
            Character.tag = "Character";
            Character.AddComponent<BoxCollider2D>();
            Character.AddComponent<Character_Manager>();
            Character.AddComponent<OnCharacterHeathControll>();
            // Editor.Sprite with a single path returns a Sprite, while the three-argument form
            // creates a child with a SpriteRenderer and returns that renderer; here the child
            // "Circle" starts with the normal circle.
            Editor.Set(Character.AddComponent<CircleCharacterCtr>(), "sprCircleRed", Editor.Sprite("Character/circleRed"),
                "sprCircleNormal", Editor.Sprite("Character/circle"), "sprRenderer", Editor.Sprite("Circle", Character, "Character/circle"));
            SpriteRenderer shield = Editor.Sprite("Shield", Character, "Character/shield");
            shield.enabled = false;
            // "normal" is read back from the hidden Shield renderer, so it is Character/shield.
            Editor.Set(Character.AddComponent<SuperShieldCtr>(), "normal", shield.sprite,
                "active", Editor.Sprite("Character/shieldHit"), "sprRender", shield);
            // Four sprite sets, one for each character; for i = 0 the paths are
            // Character/char1Legs, char1LegsR, char1LegsL and Character/char1, with the id
            // "char1".
            var sets = new CharacterTurn.SpritesUser[4];
            for (int i = 0; i < sets.Length; i++)
            {
                string c = "Character/char" + (i + 1);
                sets[i] = new CharacterTurn.SpritesUser("char" + (i + 1), Editor.Sprite(c + "Legs"), Editor.Sprite(c + "LegsR"),
                    Editor.Sprite(c + "LegsL"), Editor.Sprite(c));
            }
            // The Legs renderer is given no sprite path; CharacterTurn receives it as
            // sprRenderLeng and the Body's own renderer as sprRenderRole.
            SpriteRenderer legs = Editor.Sprite("Legs", Character, null);
            GameObject body = Editor.Obj("Body", Character);
            Editor.Set(body.AddComponent<CharacterTurn>(), "sprLeng", sets, "sprRenderLeng", legs,
                "sprRenderRole", body.AddComponent<SpriteRenderer>());
            // Gun is a child of Body, 0.3 above it, and BuildGun below expects this field to be
            // set already.
            Gun = Editor.Obj("Gun", body, 0f, 0.3f);
        }

        // The gun turns with the body; each gun's fire clip plays while its bool and run == 1 hold and fires its
        // bullet at the clip's start (the barrel's PoolingCtr makes it).
        static void BuildGun()
        {
            SpriteRenderer look = Gun.AddComponent<SpriteRenderer>();
            RuntimeAnimatorController clips = Editor.Anim(Gun);
            foreach (string g in guns)
            {
                // Derives the bullet id from the gun name: "gun3" gives Substring(3) = "3", so
                // "bullet3"; "gun10" gives "bullet10"; "supergun" maps to "superbullet" and
                // "danchum" keeps its own name.
                string bullet = g == "supergun" ? "superbullet" : g == "danchum" ? g : "bullet" + g.Substring(3);
                // Each clip lasts 0.4 and loops, and runs only while the bool with the gun's name
                // is true and "run" equals 1; at time 0 it raises InitBullet with that bullet id.
                clips.AddClip(g, 0.4f, true).WhenBool(g, true).WhenInt("run", 1).Event(0f, "InitBullet", bullet);
            }
            Animator anim = Gun.GetComponent<Animator>();
            Gun.AddComponent<AnimGunCtr>();
            GunManager manager = Editor.Set(Gun.AddComponent<GunManager>(), "anm_gun", anim, "sprGun", look);
            // Only the first 13 names get a sprite field (gun1 through gun12 and supergun);
            // "danchum" has no Guns/ sprite here.
            for (int i = 0; i < 13; i++) Editor.Set(manager, guns[i], Editor.Sprite("Guns/" + guns[i]));
            SpriteRenderer flash = Editor.Sprite("Fire", Gun, null);
            flash.transform.localPosition = new Vector3(0f, 0.5f, 0f);
            flash.enabled = false;
            // Sprites("Effect/fire", 12) gives Effect/fire1 through Effect/fire12 for the normal
            // shot, with a separate sprite for the super gun.
            Editor.Set(flash.gameObject.AddComponent<EffectGunShottingCtr>(), "sprFire", Sprites("Effect/fire", 12),
                "sprSuperFire", Editor.Sprite("Effect/fireSuper"), "sprRender", flash);
            var bullets = new GameObject[12];
            // Index i holds the prefab "bullet" + (i + 1), so bullets[0] is bullet1, matching the
            // ids derived above for gun1 through gun12.
            for (int i = 0; i < bullets.Length; i++) bullets[i] = Bullet("bullet" + (i + 1));
            // The danchum projectile does not go through Bullet(): it has its own collider of
            // radius 0.1 and its own move and attack scripts, and bulletId "danchum".
            GameObject danchum = EngineHost.CreatePrefab("DanChum");
            Editor.Set(danchum.AddComponent<DanChumManager>(), "bulletId", "danchum");
            danchum.AddComponent<CircleCollider2D>().radius = 0.1f;
            danchum.AddComponent<DanChumMove>();
            danchum.AddComponent<DanChumAtk>();
            // The barrel sits 0.4 above the gun and gets the gun's Animator plus every bullet
            // prefab: the twelve numbered ones as an array and the super and danchum ones
            // separately.
            Editor.Set(Editor.Obj("Barrel", Gun, 0f, 0.4f).AddComponent<PoolingCtr>(), "anm", anim,
                "tranfromCharacter", Character.transform, "bullet", bullets, "superbullet", Bullet("superbullet"), "DanChum", danchum);
            // The ejected casing is a prefab with a Rigidbody2D; BulletDropManager spawns it from
            // the gun and parents it under World/Casings.
            GameObject casing = EngineHost.CreatePrefab("Casing");
            casing.AddComponent<SpriteRenderer>().sprite = Editor.Sprite("Effect/casing");
            Editor.Set(casing.AddComponent<BulletDropCtr>(), "rig", casing.AddComponent<Rigidbody2D>());
            Editor.Set(Gun.AddComponent<BulletDropManager>(), "bullet", casing, "parent", Editor.Obj("Casings", World).transform);
        }

        // A player bullet: its Detector meets a target and turns on the Damage circle (radius from aoe), which
        // hits; at the end of its range the Boom child's clip plays and removes the bullet.
        static GameObject Bullet(string id)
        {
            GameObject b = EngineHost.CreatePrefab(id);
            b.AddComponent<BulletMove>();
            // The small detector circle (radius 0.1) is what touches a target first; it receives
            // the Damage object as setAtk.
            GameObject detector = Editor.Obj("Detector", b);
            detector.AddComponent<CircleCollider2D>().radius = 0.1f;
            // Damage starts inactive so it deals nothing until the detector turns it on.
            GameObject damage = Editor.Inactive(Editor.Obj("Damage", b));
            BulletAttackCtr atk = Editor.Set(damage.AddComponent<BulletAttackCtr>(), "parent", b,
                "circleCollider", damage.AddComponent<CircleCollider2D>());
            Editor.Set(detector.AddComponent<BulletDetecMons>(), "setAtk", damage);
            SpriteRenderer fx = Editor.Sprite("Boom", b, "Effect/boom");
            fx.enabled = false;
            // The boom clip plays once, for 0.3, when its object is enabled; it raises
            // StartAnimEvent at 0 and EndAnimEvent at its end.
            Editor.Anim(fx.gameObject).AddClip("boom", 0.3f, false).OnEnable().Event(0f, "StartAnimEvent").Event(0.3f, "EndAnimEvent");
            Animator boom = fx.GetComponent<Animator>();
            // The Boom renderer and its Animator both start disabled, so nothing shows or plays
            // until SprBomCtr turns them on.
            boom.enabled = false;
            Editor.Set(fx.gameObject.AddComponent<SprBomCtr>(), "anm", boom, "sprRender", fx).parent = b;
            BulletManager m = Editor.Set(b.AddComponent<BulletManager>(), "bullet_id", id, "bulletDetec", detector,
                "bulletAtk", damage, "bulletAtkCtr", atk, "sprRenderBullet", Editor.Sprite("Sprite", b, "Bullet/" + id), "Boom", boom);
            // The trail is assigned directly after Editor.Set, which returns the BulletManager it
            // was given.
            m.trail = b.AddComponent<TrailRenderer>();
            return b;
        }

        // Attack points (x, y, turn) under their pool.
        static void Points<T>(string name, params float[] p) where T : MonoBehaviour
        {
            GameObject pool = Editor.Obj(name, World);
            // Integer division drops leftover values: 18 values give six points, and 7 values
            // would give two points with the seventh ignored.
            var tr = new Transform[p.Length / 3];
            for (int i = 0; i < tr.Length; i++)
            {
                tr[i] = Editor.Obj("P" + (i + 1), pool, p[3 * i], p[3 * i + 1]).transform;
                // The third value of each triple is cast to int, so 2f becomes turn 2.
                Editor.Set(tr[i].gameObject.AddComponent<PoinElementAttack>(), "turn", (int)p[3 * i + 2]);
            }
            // The pool component receives the transforms in the order given, P1 first.
            Editor.Set(pool.AddComponent<T>(), "tr", tr);
        }

        // Pooled effects: hit flashes, blood and robot explosions, "$gold" coins; each clip's last event ends it.
        static void BuildEffects()
        {
            GameObject hit = EngineHost.CreatePrefab("Hit");
            SpriteRenderer r = Editor.Sprite("Sprite", hit, "Effect/hit");
            r.enabled = false;
            // The hit clip plays once on enable and raises Hiden at 0.2, its last moment.
            Editor.Anim(hit).AddClip("hit", 0.2f, false).OnEnable().Event(0.2f, "Hiden");
            HitMonsterCtr h = Editor.Set(hit.AddComponent<HitMonsterCtr>(), "sprRender", r);
            (h.anm = hit.GetComponent<Animator>()).enabled = false;
            GameObject robot = EngineHost.CreatePrefab("HitRobot");
            (robot.AddComponent<HitRobot>().sprRender = Editor.Sprite("Sprite", robot, "Effect/hitRobot")).enabled = false;
            ArrHit_Effect_Manager hits = Editor.Obj("Hits", World).AddComponent<ArrHit_Effect_Manager>();
            hits.hit = hit;
            hits.hitRobot = robot;
            // Three death prefabs: two blood effects on BloodMonsterCtr and the robot explosion on
            // BomRobot, which also raises Sound when its clip starts.
            Editor.Set(Editor.Obj("Deaths", World).AddComponent<OnCallInitBlood>(), "blood1", Death<BloodMonsterCtr>("Blood1"),
                "blood2", Death<BloodMonsterCtr>("Blood2"), "Robodie", Death<BomRobot>("RoboDie", "Sound"));
            GameObject coin = EngineHost.CreatePrefab("Coin");
            // The coin shows its amount through a TextMesh; ArrListContKillMonsterCtr receives it
            // as the element it spawns.
            Editor.Set(coin.AddComponent<CoinKillMonsterCtr>(), "textmesh", coin.AddComponent<TextMesh>(),
                "meshRend", coin.AddComponent<Renderer>());
            Editor.Set(Editor.Obj("Coins", World).AddComponent<ArrListContKillMonsterCtr>(), "coinKillMonsterElem", coin);
        }

        static GameObject Death<T>(string name, string start = null) where T : MonoBehaviour
        {
            GameObject go = EngineHost.CreatePrefab(name);
            go.AddComponent<SpriteRenderer>().sprite = Editor.Sprite("Effect/" + name);
            // Each death clip lasts 0.5, starts on the "play" trigger and raises SetHiden at its
            // end; the sprite is Effect/ followed by the prefab name.
            RuntimeAnimatorController.Clip clip = Editor.Anim(go).AddClip("play", 0.5f, false).OnTrigger("play").Event(0.5f, "SetHiden");
            // An extra event at time 0 is added only when start is given, so Blood1 and Blood2 get
            // none and RoboDie gets "Sound".
            if (start != null) clip.Event(0f, start);
            go.AddComponent<T>();
            return go;
        }

        // Avatar and health, gold, shot costs, gun button and list, pause, cash and next-wave buttons, exit dialog.
        static void BuildHud()
        {
            Canvas = Editor.Obj("Canvas");
            GameObject avatar = Editor.Obj("Avatar", Canvas);
            Editor.Set(avatar.AddComponent<AvataCharacterCtrl>(), "imageAvata", Editor.Image("Face", avatar),
                "imgHeathBar", Editor.Image("Health", avatar, "UI/health"));
            Text gold = Editor.Text("Gold", Canvas);
            Editor.Set(gold.gameObject.AddComponent<GoldCtrl>(), "txtGold", gold);
            // The cost text is a prefab with Text and Text_SubGold_MissShot, spawned by
            // ArrayTextSubGoldManager under Costs.
            GameObject cost = EngineHost.CreatePrefab("Cost");
            cost.AddComponent<Text>();
            cost.AddComponent<Text_SubGold_MissShot>();
            Editor.Set(Editor.Obj("Costs", Canvas).AddComponent<ArrayTextSubGoldManager>(), "txtElem", cost);

            Button choose = Editor.Button("ButtonGun", Canvas);
            // Editor.Set returns the new BtnChooseGunCtr, whose EventClickButton becomes the
            // button's listener; the button's own Image is its icon.
            choose.onClick.AddListener(Editor.Set(choose.gameObject.AddComponent<BtnChooseGunCtr>(), "imgIcon", choose.GetComponent<Image>()).EventClickButton);
            GameObject list = Editor.Obj("ListGun", Canvas);
            GameObject content = Editor.Obj("Content", list);
            // The hide clip plays once, for 0.3, when "States" is 0 and raises AnimEvent at its
            // end.
            Editor.Anim(content).AddClip("hide", 0.3f, false).WhenInt("States", 0).Event(0.3f, "AnimEvent");
            content.AddComponent<ContentListGunManager>();
            var buttons = new ButtonChangeGunCtr[6];
            for (int i = 0; i < buttons.Length; i++)
            {
                Button b = Editor.Button("Gun" + (i + 1), content);
                buttons[i] = b.gameObject.AddComponent<ButtonChangeGunCtr>();
                (buttons[i].imgIconGun = b.GetComponent<Image>()).enabled = false;
                b.onClick.AddListener(buttons[i].ClickButton_ToChange_Gun);
            }
            Editor.Set(list.AddComponent<ListGunCtrl>(), "cont", content, "btnChangeGun", buttons);

            UIBottomManager bottom = Canvas.AddComponent<UIBottomManager>();
            // This Editor.Button overload takes the click handler directly, here UIBottomManager's
            // methods.
            Editor.Button("ButtonPause", Canvas, bottom.ClickPause);
            Editor.Button("ButtonCash", Canvas, bottom.ClickBtnCash);
            Button next = Editor.Button("ButtonNextWave", Canvas);
            next.onClick.AddListener(next.gameObject.AddComponent<Button_Next_Wave_Ctr>().Click);

            // The sound button stays outside the hidden Content: LayOutPauseManager reads its label in Start.
            GameObject pause = Editor.Obj("Pause", Canvas);
            LayOutPauseManager lp = pause.AddComponent<LayOutPauseManager>();
            // The pause panel starts inactive; the Continue, Restart, Menu and Quit buttons sit
            // inside it.
            GameObject panel = Editor.Inactive(Editor.Obj("Content", pause));
            Button sound = Editor.Button("Sound", pause, lp.ClickBtnSound);
            Editor.Text("Text", sound.gameObject);
            Editor.Set(lp, "content", panel, "btnSound", sound);
            LabelButton("Continue", panel, lp.ClickContinue, "TIẾP TỤC", "CONTINUE");
            LabelButton("Restart", panel, lp.ClickRestart, "CHƠI LẠI", "RESTART");
            LabelButton("Menu", panel, lp.ClickMenu, "MENU", "MENU");
            LabelButton("Quit", panel, lp.ClickQuit, "THOÁT", "QUIT");
            // The same exit dialog the menu scenes use, placed on this scene's Canvas.
            MenuScenes.ExitDialog(Canvas);
        }

        // A button with its label in both languages.
        internal static Button LabelButton(string name, GameObject parent, UnityAction click, string vi, string en)
        {
            // Map1Scene passes null for the victory buttons, whose clicks VictoryPanelManager
            // sets.
            Button b = Editor.Button(name, parent, click);
            MenuScenes.Label("Text", b.gameObject, vi, en);
            return b;
        }

        /// <summary>
        /// Names are 1-based: prefix plus 1 through n, so n = 0 gives an empty array.
        /// </summary>
        static Sprite[] Sprites(string prefix, int n)
        {
            var s = new Sprite[n];
            for (int i = 0; i < n; i++) s[i] = Editor.Sprite(prefix + (i + 1));
            return s;
        }
    }
}
