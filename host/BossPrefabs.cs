using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    // The boss prefabs that BossDoorManager (Map1) and SpawnBossTutorial (Trial) instantiate, with their bullets
    // and missiles. Bosses 1, 2 and 4 fire from an "Attack" child whose looping clip calls the attack event and
    // die through an inactive "Die" child whose clip plays when BossDie turns it on; bosses 5 and 6 have one
    // animated "Anim" child with die (and buff) triggers.
    public static class BossPrefabs
    {
        // In the order boss1, boss2, boss4, boss5, boss6.
        public static GameObject[] Create()
        {
            GameObject bullet = Bullet("BulletBoss1", "bulletboss1");
            GameObject boss1 = Root("Boss1", "boss1", out Image bar1, out BossColorCtr color1);
            Boss1Atk atk1 = Attack<Boss1Atk>(boss1, "Attack", "Event_Anim_Attack");
            Editor.Set(atk1, "bullet1", bullet, "bullet2", bullet, "trInit", Point("Muzzle", atk1.gameObject, 0f, -1f));
            Editor.Set(boss1.AddComponent<Boss1Manager>(), "bossid", "boss1", "anmBoss1DieCtr", Die<AnimBoss1DieCtr>(boss1),
                "boss1AtkCtr", atk1, "bosscolor", color1);
            boss1.AddComponent<Boss1Move>();
            boss1.AddComponent<Boss1HealthCtr>().healthBar = bar1;
            TakeSkill<Boss1TakeSkillManager>(boss1, atk1.GetComponent<Animator>());

            GameObject boss2 = Root("Boss2", "boss2", out Image bar2, out BossColorCtr color2);
            Boss2Atk atk2 = Attack<Boss2Atk>(boss2, "Attack", "InitBullet", "InitMissle");
            Editor.Set(atk2, "bullet", BulletGroup("BulletBoss2", "bulletboss2"), "missle", Missile("MissileBoss2", "missileboss2"),
                "Initbullet1", Point("GunL", atk2.gameObject, -0.6f, -1f), "Initbullet2", Point("GunR", atk2.gameObject, 0.6f, -1f),
                "Initmissle1", Point("MissileL", atk2.gameObject, -1f, 0f), "Initmissle2", Point("MissileR", atk2.gameObject, 1f, 0f));
            Editor.Set(boss2.AddComponent<Boss2Manager>(), "bossid", "boss2", "anmBoss2DieCtr", Die<AnimBoss2DieCtr>(boss2),
                "boss2AtkCtr", atk2, "bosscolor", color2);
            boss2.AddComponent<Boss2Move>();
            boss2.AddComponent<Boss2HealthCtr>().healthBar = bar2;
            TakeSkill<Boss2TakeSkillManager>(boss2, atk2.GetComponent<Animator>());

            bullet = Bullet("BulletBoss4", "bulletboss4");
            GameObject boss4 = Root("Boss4", "boss4", out Image bar4, out BossColorCtr color4);
            Boss4Atk atk4 = Attack<Boss4Atk>(boss4, "Attack", "Event_Anim_Attack");
            Editor.Set(atk4, "bullet1", bullet, "bullet2", bullet, "bullet3", bullet, "trInit", Point("Muzzle", atk4.gameObject, 0f, -1f));
            Editor.Set(boss4.AddComponent<Boss4Manager>(), "bossid", "boss4", "anmBoss4DieCtr", Die<AnimBoss4DieCtr>(boss4),
                "boss4AtkCtr", atk4, "bosscolor", color4);
            boss4.AddComponent<Boss4Move>();
            boss4.AddComponent<Boss4HealthCtr>().healthBar = bar4;
            TakeSkill<Boss4TakeSkillManager>(boss4, atk4.GetComponent<Animator>());

            GameObject boss5 = Root("Boss5", "boss5", out Image bar5, out BossColorCtr color5);
            Boss5Atk atk5 = Attack<Boss5Atk>(boss5, "Anim", "Event_Anim_Attack");
            atk5.GetComponent<Animator>().runtimeAnimatorController.AddClip("die", 1f, false).OnTrigger("die")
                .Event(0.5f, "KillMonster").Event(1f, "End");
            Editor.Set(atk5, "bullet1", Bullet("BulletBoss5", "bulletboss5"), "trInit", Point("Muzzle", atk5.gameObject, 0f, -1f));
            Editor.Set(atk5.gameObject.AddComponent<AnimBoss5DieCtr>(), "boss", boss5);
            Editor.Set(boss5.AddComponent<Boss5Manager>(), "bossid", "boss5", "anm", atk5.GetComponent<Animator>(), "bosscolor", color5);
            boss5.AddComponent<Boss5Move>();
            boss5.AddComponent<Boss5HealthCtr>().healthBar = bar5;
            TakeSkill<Boss5TakeSkillManager>(boss5, atk5.GetComponent<Animator>());

            return new[] { boss1, boss2, boss4, boss5, Boss6() };
        }

        static GameObject Boss6()
        {
            GameObject boss = EngineHost.CreatePrefab("Boss6");
            boss.tag = "Boss6";
            BoxCollider2D box = boss.AddComponent<BoxCollider2D>();
            box.size = new Vector2(1f, 0.8f);
            GameObject anim = Editor.Obj("Anim", boss);
            SpriteRenderer body = Editor.Sprite("Body", anim, "Boss/boss6");
            RuntimeAnimatorController clips = Editor.Anim(anim);
            clips.AddClip("buff", 1f, false).OnTrigger("buff").Event(1f, "ActiveSuperShield");
            clips.AddClip("die", 1f, false).OnTrigger("die").Event(0.5f, "KillMonster").Event(1f, "Die");
            Animator anm = anim.GetComponent<Animator>();
            anim.AddComponent<Boss6AnimEvent>();
            Sprite[] lightning = { Editor.Sprite("Boss/lightning1"), Editor.Sprite("Boss/lightning2") };
            GameObject bullet = Bullet("BulletBoss6", "bulletboss6");
            Editor.Set(bullet.AddComponent<BulletBoss6Ctr>(), "sprLighrning", bullet.GetComponent<SpriteRenderer>(), "lightning", lightning);
            Editor.Set(boss.AddComponent<Boss6Manager>(), "id", "boss6", "anm", anm, "Body", body, "box2d", box,
                "sprLightningL", Editor.Sprite("LightningL", boss, null, -0.5f), "sprLightningR", Editor.Sprite("LightningR", boss, null, 0.5f),
                "superShield", Editor.Sprite("Shield", boss, null), "colorDame", new Color(1f, 0.4f, 0.4f), "lightning", lightning,
                "shield", new[] { Editor.Sprite("Boss/shield1"), Editor.Sprite("Boss/shield2") });
            Editor.Set(boss.AddComponent<Boss6Atk>(), "bulletBoss6", bullet,
                "trL", Point("GunL", boss, -0.5f, -0.5f), "trR", Point("GunR", boss, 0.5f, -0.5f));
            GameObject canvas = Editor.Obj("Canvas", boss, 0f, 0.6f);
            Editor.Set(boss.AddComponent<Boss6Move>(), "rect", canvas.AddComponent<RectTransform>());
            boss.AddComponent<Boss6HealthCtr>().healthBar = Editor.Image("Bar", canvas, "Boss/bar");
            TakeSkill<Boss6TakeSkillManager>(boss, anm);
            return boss;
        }

        // Tag, body sprite, box collider, colour flash and health bar of a boss root.
        static GameObject Root(string name, string id, out Image bar, out BossColorCtr color)
        {
            GameObject boss = EngineHost.CreatePrefab(name);
            boss.tag = name;
            boss.AddComponent<SpriteRenderer>().sprite = Editor.Sprite("Boss/" + id);
            boss.AddComponent<BoxCollider2D>().size = new Vector2(2f, 1.6f);
            color = Editor.Set(boss.AddComponent<BossColorCtr>(), "color", new Color(1f, 0.4f, 0.4f));
            bar = Editor.Image("Bar", boss, "Boss/bar");
            bar.transform.localPosition = new Vector3(0f, 1.2f, 0f);
            return boss;
        }

        // The animated child that fires: a 2 s loop whose events (at 1 s, then 1.5 s) call the attack methods.
        static T Attack<T>(GameObject boss, string name, params string[] events) where T : MonoBehaviour
        {
            GameObject go = Editor.Obj(name, boss);
            RuntimeAnimatorController.Clip clip = Editor.Anim(go).AddClip("attack", 2f, true);
            for (int i = 0; i < events.Length; i++) clip.Event(1f + i * 0.5f, events[i]);
            return go.AddComponent<T>();
        }

        // The inactive death child of bosses 1, 2, 4: its clip starts when BossDie turns it on.
        static T Die<T>(GameObject boss) where T : MonoBehaviour
        {
            GameObject go = Editor.Inactive(Editor.Obj("Die", boss));
            Editor.Anim(go).AddClip("die", 1f, false).OnEnable().Event(0.5f, "EventMidAnim").Event(1f, "EventEndAnim");
            return Editor.Set(go.AddComponent<T>(), "boss", boss);
        }

        // Freeze and slow overlays (hidden) and the animator that freeze stops.
        static void TakeSkill<T>(GameObject boss, Animator anim) where T : MonoBehaviour
        {
            SpriteRenderer freeze = Editor.Sprite("Freeze", boss, "Effect/freeze"), slow = Editor.Sprite("Slow", boss, "Effect/slow");
            freeze.enabled = slow.enabled = false;
            Editor.Set(boss.AddComponent<T>(), "sprRenderFreeze", freeze, "sprRenderSlow", slow, "animMove", anim);
        }

        // A bullet that flies to the character at (0, -4), growing; player bullets destroy it.
        static GameObject Bullet(string name, string id)
        {
            GameObject b = Shot(EngineHost.CreatePrefab(name), "BulletBoss", id);
            b.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            Editor.Set(b.AddComponent<BulletBossMoveCtr>(), "bulletid", id);
            return b;
        }

        // Boss2's bullet: a group flying to the character while three small half-damage bullets circle it; the
        // group's own manager clears it when the boss dies.
        static GameObject BulletGroup(string name, string id)
        {
            GameObject g = EngineHost.CreatePrefab(name);
            Editor.Set(g.AddComponent<BulletBossManager>(), "id", id);
            Editor.Set(g.AddComponent<BulletBossMoveCtr>(), "bulletid", id, "isGroupbullet", true);
            GameObject spin = Editor.Obj("Spin", g);
            Editor.Set(g.AddComponent<bulletBoss2Ctr>(), "parentBulletSmall", spin);
            for (int i = 0; i < 3; i++)
            {
                GameObject s = Shot(Editor.Obj("Small" + (i + 1), spin), "BulletBoss", id);
                s.GetComponent<BulletBossManager>().isBulletSmall = true;
                Editor.Set(s.AddComponent<BulletBossSmallMoveCtr>(), "dir", new Vector2(Mathf.Cos(i * 2.1f), Mathf.Sin(i * 2.1f)));
            }
            return g;
        }

        static GameObject Missile(string name, string id)
        {
            GameObject m = EngineHost.CreatePrefab(name);
            m.tag = "MissileBoss2";
            m.AddComponent<SpriteRenderer>().sprite = Editor.Sprite("Boss/" + id);
            m.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.6f);
            Editor.Set(m.AddComponent<MissileBossManager>(), "id", id);
            m.AddComponent<MissileBoss2MoveCtr>();
            m.AddComponent<MissileBoss2AtkCtr>();
            return m;
        }

        // Sprite, tag, collider and the manager and hit parts every boss bullet carries.
        static GameObject Shot(GameObject b, string tag, string id)
        {
            b.tag = tag;
            b.AddComponent<SpriteRenderer>().sprite = Editor.Sprite("Boss/" + id);
            b.AddComponent<CircleCollider2D>().radius = 0.3f;
            Editor.Set(b.AddComponent<BulletBossAtk>(), "parent", Editor.Set(b.AddComponent<BulletBossManager>(), "id", id));
            return b;
        }

        static Transform Point(string name, GameObject parent, float x, float y)
        {
            return Editor.Obj(name, parent, x, y).transform;
        }
    }
}
