/*
 * Builds the eight monster prefabs in spawn-kind order, so index 0 holds mon1 and index 7 holds
 * mon8. Body supplies the shared root (sprite, 0.8 box collider, looping state clips, health bar,
 * freeze and slow overlays) and hands back the parts that the scripts must reference. For mon1
 * through mon7 the same health-bar component goes to both the anim and move scripts, and the
 * take-skill component is created inside the MonsterManager call. mon8 repeats this wiring with
 * its own script types, and its collider is passed to two of them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    // The monsters of spawn kinds 1-8 (Map1's doors; the Trial's spawners): mon1-mon7 on the shared monster
    // scripts (mon4 and mon7 are robots, mon5 and mon6 attack from the far points), mon8 on its own scripts with
    // the "Status" 5 clip that makes it invisible.
    public static class MonsterPrefabs
    {
        public static GameObject[] Create()
        {
            var m = new GameObject[8];
            // Per monster, i == 5 or 6 sets isAoe, and i == 4 or 7 sets isRobo; any other i leaves
            // both false.
            for (int i = 1; i <= 7; i++)
            {
                GameObject mon = Body("mon" + i, "States", out Image bar, out FixHeathBarMonsterRotate fix, out SpriteRenderer freeze, out SpriteRenderer slow);
                MonsterAnimCtr anim = mon.AddComponent<MonsterAnimCtr>();
                anim.anim = mon.GetComponent<Animator>();
                anim.heathBar = fix;
                MonsterMove move = Editor.Set(mon.AddComponent<MonsterMove>(), "monsterAnim", anim);
                move.heathbar = fix;
                move.isAoe = i == 5 || i == 6;
                Editor.Set(mon.AddComponent<MonsterManager>(), "id", "mon" + i, "isRobo", i == 4 || i == 7, "monsterTakeSkill",
                    Editor.Set(mon.AddComponent<MonsterTakeSkillManager>(), "sprRenderFreeze", freeze, "sprRenderSlow", slow));
                // The health script is given the move script and, directly after, the Fill image
                // returned by Body.
                Editor.Set(mon.AddComponent<MonsterHeathCtr>(), "monsterMove", move).healthBar = bar;
                mon.AddComponent<MonsterAttackCtr>();
                m[i - 1] = mon;
            }

            GameObject m8 = m[7] = Body("mon8", "Status", out Image bar8, out FixHeathBarMonsterRotate fix8, out SpriteRenderer freeze8, out SpriteRenderer slow8);
            // Adds a fifth clip to the controller Body created, driven by "Status" = 5 and calling
            // SetInvisible at its end (0.5); the first four states use 1 to 4.
            m8.GetComponent<Animator>().runtimeAnimatorController.AddClip("invisible", 0.5f, false).WhenInt("Status", 5).Event(0.5f, "SetInvisible");
            // Body's 0.8 by 0.8 collider is fetched so that Monster8Manager and AnimEventMonster8
            // both get the same one.
            BoxCollider2D box = m8.GetComponent<BoxCollider2D>();
            Monster8Anim anim8 = m8.AddComponent<Monster8Anim>();
            anim8.anim = m8.GetComponent<Animator>();
            anim8.heathBar = fix8;
            Monster8Move move8 = Editor.Set(m8.AddComponent<Monster8Move>(), "monster8Anim", anim8);
            move8.heathbar = fix8;
            Editor.Set(m8.AddComponent<Monster8Manager>(), "id", "mon8", "boxCollider", box, "monster8TakeSkill",
                Editor.Set(m8.AddComponent<Monster8TakeSkill>(), "sprRenderFreeze", freeze8, "sprRenderSlow", slow8));
            Editor.Set(m8.AddComponent<Monster8Health>(), "monsterMove", move8).healthBar = bar8;
            m8.AddComponent<Monster8Atk>();
            Editor.Set(m8.AddComponent<AnimEventMonster8>(), "boxCollider", box);
            return m;
        }

        // Prefab root: sprite, collider, animator (walk 1, down 2, attack 3 and 4 by the int parameter), health bar
        // and the hidden freeze and slow overlays.
        static GameObject Body(string id, string parameter, out Image bar, out FixHeathBarMonsterRotate fix,
            out SpriteRenderer freeze, out SpriteRenderer slow)
        {
            GameObject mon = EngineHost.CreatePrefab(id);
            mon.AddComponent<SpriteRenderer>().sprite = Editor.Sprite("Monster/" + id);
            mon.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
            RuntimeAnimatorController clips = Editor.Anim(mon);
            string[] states = { "walk", "down", "attack", "attack2" };
            // The parameter value is the state's index plus 1: walk 1, down 2, attack 3, attack2
            // 4, and each clip lasts 0.5 and loops.
            for (int i = 0; i < states.Length; i++) clips.AddClip(states[i], 0.5f, true).WhenInt(parameter, i + 1);
            GameObject health = Editor.Obj("HealthBar", mon, 0f, 0.6f);
            // The health bar sits 0.6 above the monster and its fixer gets a unit scale.
            fix = Editor.Set(health.AddComponent<FixHeathBarMonsterRotate>(), "scale", Vector3.one);
            bar = Editor.Image("Fill", health, "Monster/bar");
            freeze = Overlay("Freeze", mon);
            slow = Overlay("Slow", mon);
            return mon;
        }

        static SpriteRenderer Overlay(string name, GameObject mon)
        {
            SpriteRenderer s = Editor.Obj(name, mon).AddComponent<SpriteRenderer>();
            // The overlay sprite path is the lower-cased name, so "Freeze" loads Effect/freeze;
            // the renderer starts disabled.
            s.sprite = Editor.Sprite("Effect/" + name.ToLower());
            s.enabled = false;
            return s;
        }
    }
}
