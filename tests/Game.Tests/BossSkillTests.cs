/*
 * Each test builds a fresh TestGame in a using block, sets the first character's stats and skill
 * charges, lines up waves with TestGame.Play, then drives the game with text scripts through g.Do
 * ("scene", "wait", "touch", "click", "release", "show") or g.Cast. Assertions read two things:
 * the text those scripts return (sound lines and shown component descriptions) and live component
 * state found through EngineHost by path (health, move speeds, bar fill, clone names). The static
 * helpers wrap those lookups. Loops that step time in short waits up to a fixed cap wait for a
 * condition without hanging when it never comes.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // Map1's bosses (J15) and skills (J17), and Boss5 after a freeze (slip B13).
    public class BossSkillTests
    {
        // A mission whose first wave is the data's wave of that boss, then these waves.
        static void BossMission(string id, params Wave[] after)
        {
            // The boss's wave goes ahead of the given ones: BossMission("boss1", w) plays the
            // boss1 wave, then w. The boss id is written after Play has run, onto the mission that
            // Manager.Instance.curentMission holds at that point.
            TestGame.Play(after.Prepend(TestGame.BossWave(id)).ToArray());
            Manager.Instance.curentMission.boss_id = id;
        }

        static GameObject Find(string path) { return EngineHost.Find(path); }

        /// <summary>
        /// Find gives null when nothing is at the path, so a destroyed object counts as not shown
        /// instead of throwing on activeInHierarchy.
        /// </summary>
        static bool Shown(string path) { return Find(path) != null && Find(path).activeInHierarchy; }

        static List<Transform> Monsters()
        {
            // Monsters are the children of both door objects. Inactive children stay under the
            // doors, so only activeSelf ones count, and a kill shows as a child dropping out of
            // this list.
            return new[] { "World/Door1", "World/Door2" }.SelectMany(d => Find(d).transform.Cast<Transform>())
                .Where(m => m.gameObject.activeSelf).ToList();
        }

        static int Health() { return Find("World/Character").GetComponent<OnCharacterHeathControll>().health; }

        static string Touch(Vector3 p)
        {
            // InvariantCulture keeps a dot as the decimal mark on any locale: (1.5, -2) gives
            // "touch 1.5 -2\nwait 0.1". Every touch therefore also advances 0.1 s, which the loops
            // below count on.
            return string.Format(CultureInfo.InvariantCulture, "touch {0} {1}\nwait 0.1", p.x, p.y);
        }

        [Fact]
        public void EachBossSpawnsInItsWaveAttacksTakesHitsDiesThroughItsClipAndTheWaveMovesOn()
        {
            foreach (string id in new[] { "boss1", "boss2", "boss4", "boss5", "boss6" })
            {
                using var g = new TestGame();
                // High attack lets touches wear the boss down within the loop caps, and high
                // health keeps the character alive through the boss's attacks.
                g.Profile.userChars[0].attack = 4000;
                g.Profile.userChars[0].health = 100000;
                BossMission(id);
                // Built from the id: "boss4".Substring(1) is "oss4", so the clone is
                // "Boss4(Clone)".
                string boss = "B" + id.Substring(1) + "(Clone)";
                g.Do("scene Map1\nwait 2.1");
                Assert.True(Shown(boss), id);
                Assert.Contains("Boss [Icon/Boss/" + id + "]", g.Show("Canvas/Status"));
                g.Do("wait 4");
                Assert.True(EngineHost.RootObjects().Any(o => o.name.StartsWith("BulletBoss")), id);
                // Boss2's missiles turn until they face away from the character's point, then stop.
                if (id == "boss2")
                {
                    // Waits up to 200 × 0.1 s = 20 s for the first missile.
                    for (int i = 0; i < 200 && !EngineHost.RootObjects().Any(o => o.name == "MissileBoss2(Clone)"); i++) g.Do("wait 0.1");
                    Transform missile = EngineHost.RootObjects().First(o => o.name == "MissileBoss2(Clone)").transform;
                    Vector3 at = missile.position;
                    g.Do("wait 0.1");
                    Assert.NotEqual(at, missile.position);
                    g.Do("wait 3");
                    at = missile.position;
                    g.Do("wait 0.5");
                    // Assert.Equal goes through Vector3.Equals, which compares coordinates
                    // exactly, so the missile must not move at all during the 0.5 s.
                    Assert.Equal(at, missile.position);
                }
                Assert.True(Health() < 100000, id);
                // Boss6's buff clip raises its shield 6-11 s after it came, and again 15-20 s later.
                if (id == "boss6")
                {
                    Assert.Contains("Shield [Boss/shield", g.Do("wait 7.5\nshow " + boss));
                    // The first loop waits up to 8 s for the shield to drop, the second up to 25 s
                    // for it to come back.
                    for (int i = 0; i < 80 && g.Show(boss).Contains("Shield [Boss/shield"); i++) g.Do("wait 0.1");
                    for (int i = 0; i < 250 && !g.Show(boss).Contains("Shield [Boss/shield"); i++) g.Do("wait 0.1");
                    Assert.Contains("Shield [Boss/shield", g.Show(boss));
                }
                Image bar = Find(boss).GetComponentInChildren<Image>();
                // Touches until the boss's health bar first drops below full; each Touch is 0.1 s,
                // so the cap is 30 s.
                for (int i = 0; i < 300 && bar.fillAmount == 1f; i++) g.Do(Touch(Find(boss).transform.position));
                Assert.Contains("Bar [Boss/bar] fill=", g.Show(boss));
                for (int i = 0; i < 300 && Find(boss) != null; i++) g.Do(Touch(Find(boss).transform.position));
                Assert.Null(Find(boss));
                // The boss is gone but the victory panel is not yet up; it appears only after the
                // release and the following 1.1 s, whose output carries the "vitorry" text.
                Assert.False(Shown("Canvas/Result/Content/Victory"));
                string seen = g.Do("release\nwait 1.1");
                Assert.Empty(Monsters());
                Assert.Contains("vitorry", seen);
                Assert.True(Shown("Canvas/Result/Content/Victory"));
                Assert.DoesNotContain(EngineHost.RootObjects(), o => o.name.StartsWith("BulletBoss"));
            }
        }

        // Opens the skill list and uses the skill: its charge goes from 2 to 1.
        static string Use(TestGame g, string skill)
        {
            string path = "Canvas/ListSkill/Content/" + skill;
            // Use needs exactly 2 charges before the click, so every test that calls it first sets
            // that skill to 2 with UpdateUserSkill.
            Assert.Contains("Count \"2\"", g.Do("click Canvas/ButtonSkill\nshow " + path));
            string seen = g.Do("click " + path);
            Assert.Contains("Count \"1\"", g.Show(path));
            return seen;
        }

        static float BossX() { return Find("Boss1(Clone)").transform.position.x; }

        [Fact]
        public void EachSkillDoesItsEffectForItsTimeAndSpendsAChargeAndReviveClearsTheField()
        {
            using var g = new TestGame();
            g.Profile.userChars[0].health = 300;
            // Gives skill1 to skill6 two charges each, so Use's "Count \"2\"" check holds for
            // every skill used below.
            for (int i = 1; i <= 6; i++) Manager.Instance.UpdateUserSkill("skill" + i, 2);
            BossMission("boss1");
            g.Do("scene Map1\nwait 2.5");

            Use(g, "SuperGun");
            Assert.Equal(1, Manager.Instance.GetUserSkillByID("skill1").numb);
            Assert.Contains("Gun [Guns/supergun]", g.Do("wait 7.9\nshow World/Character"));
            // Together with the check before it, the super gun lasts between 7.9 and 8.1 s after
            // use.
            Assert.Contains("Gun [Guns/gun1]", g.Do("wait 0.2\nshow World/Character"));

            // Hits on the shield flash it with its sound and take no health.
            int health = Health();
            string seen = Use(g, "Shield") + g.Do("wait 5.9\nshow World/Character");
            Assert.Contains("Shield [Character/shield", seen);
            // More than one shield sound in Use's output plus the next 5.9 s means at least two
            // hits landed on the shield.
            Assert.True(Regex.Matches(seen, "sound: skillShield").Count > 1);
            Assert.Equal(health, Health());
            Assert.DoesNotContain("Shield [", g.Do("wait 0.2\nshow World/Character"));

            Use(g, "Slow");
            Boss1Move move = Find("Boss1(Clone)").GetComponent<Boss1Move>();
            Assert.Contains("Slow [Effect/slow]", g.Do("wait 5.9\nshow Boss1(Clone)"));
            // 0.125 against 0.5 afterwards: slowed, the boss moves at a quarter of its speed, the
            // same factor checked for monsters below.
            Assert.Equal(0.125f, move.SpeedMove);
            Assert.DoesNotContain("Slow [", g.Do("wait 0.2\nshow Boss1(Clone)"));
            Assert.Equal(0.5f, move.SpeedMove);

            Use(g, "Freeze");
            float x = BossX();
            Assert.Contains("FreezeEffect [Effect/freeze]", g.Do("wait 4.9\nshow Canvas"));
            Assert.Contains("Freeze [Effect/freeze]", g.Show("Boss1(Clone)"));
            Assert.Equal(x, BossX());
            Assert.DoesNotContain("[Effect/freeze]", g.Do("wait 0.2\nshow Canvas/FreezeEffect") + g.Show("Boss1(Clone)/Freeze"));
            g.Do("wait 0.2");
            // The freeze holds the boss's x through 4.9 s; 0.4 s later the boss moves again.
            Assert.NotEqual(x, BossX());

            List<Transform> monsters = Monsters();
            Assert.NotEmpty(monsters);
            Assert.Contains("sound: air", Use(g, "AirStrike") + g.Do("wait 0.55"));
            // The list was taken before the air strike, so this checks that every monster present
            // then is inactive 0.55 s later.
            Assert.DoesNotContain(monsters, m => m.gameObject.activeSelf);
            Assert.True(Shown("Boss1(Clone)"));

            // Waits until health is at most 240, so health + 50 stays at or below 290, under the
            // starting 300 and the bound Revive is checked against later.
            for (int i = 0; i < 100 && Health() > 240; i++) g.Do("wait 0.5");
            health = Health();
            Use(g, "Heal");
            Assert.InRange(Health(), health + 39, health + 50);
            Assert.Contains("Face [Icon/achar1]", g.Show("Canvas/Avatar"));

            for (int i = 0; i < 200 && !Shown("Canvas/Result/Content/Lose"); i++) g.Do("wait 0.5");
            monsters = Monsters();
            Assert.NotEmpty(monsters);
            g.Do("click Canvas/Result/Content/Lose/Revive");
            // The revive sets health back to between 280 and 300 and closes the result panel; the
            // monsters saved before it are inactive 0.2 s later.
            Assert.InRange(Health(), 280, 300);
            Assert.False(Shown("Canvas/Result/Content"));
            Assert.Contains("sound: skillPlasma", g.Do("wait 0.2"));
            Assert.DoesNotContain(monsters, m => m.gameObject.activeSelf);
        }

        // These monsters' move speeds against their full speeds.
        static List<(float speed, float full)> Speeds(List<Transform> monsters)
        {
            // A monster carries either MonsterMove with MonsterManager or Monster8Move with
            // Monster8Manager; each pair gives the current speed and the full speed from the
            // monster data.
            return monsters.Select(m => m.GetComponent<MonsterMove>() != null
                ? (m.GetComponent<MonsterMove>().speedMove, m.GetComponent<MonsterManager>().monster.speedM)
                : (m.GetComponent<Monster8Move>().speedMove, m.GetComponent<Monster8Manager>().monster.speedM)).ToList();
        }

        [Fact]
        public void SlowAndFreezeTogetherLeaveMonstersStillUntilTheFreezeEndsAndSlowedUntilTheSlowEnds()
        {
            using var g = new TestGame();
            g.Profile.userChars[0].health = 100000;
            Manager.Instance.UpdateUserSkill("skill3", 2);
            Manager.Instance.UpdateUserSkill("skill4", 2);
            TestGame.Play(TestGame.Wave(60000, 700, 1, 8));
            g.Do("scene Map1\nwait 4");
            // The wave must hold both kinds, so Speeds goes through both branches.
            Assert.Contains(Monsters(), m => m.GetComponent<Monster8Move>() != null);
            Assert.Contains(Monsters(), m => m.GetComponent<MonsterMove>() != null);

            // Slow, then freeze: the slow ends while frozen.
            g.Cast("Slow");
            g.Do("wait 2");
            g.Cast("Freeze");
            List<Transform> monsters = Monsters();
            g.Do("wait 4.1");
            // Slow at t, freeze at t + 2: at t + 6.1 every monster is still at speed 0.
            Assert.All(Speeds(monsters), s => Assert.Equal(0f, s.speed));
            g.Do("wait 1");
            // At t + 7.1 the freeze is over and so is the earlier slow, so each speed is back to
            // full.
            Assert.All(Speeds(monsters), s => Assert.Equal(s.full, s.speed));

            // Freeze, then slow: a frozen monster stays still, and the slow outlasts the freeze.
            g.Cast("Freeze");
            g.Do("wait 1");
            g.Cast("Slow");
            monsters = Monsters();
            // One second into the freeze the new slow leaves the monsters at 0 instead of a
            // quarter speed.
            Assert.All(Speeds(monsters), s => Assert.Equal(0f, s.speed));
            g.Do("wait 4.1");
            // 5.1 s after the freeze began it has ended, but the slow started 4.1 s earlier still
            // holds every monster at a quarter of its full speed.
            Assert.All(Speeds(monsters), s => Assert.Equal(s.full * 0.25f, s.speed));
        }

        [Fact]
        public void ASecondFreezeDuringTheAttackPauseOfTheFirstPausesAttacksOnce()
        {
            using var g = new TestGame();
            g.Profile.userChars[0].health = 1000;
            g.Profile.userChars[0].defence = 0;
            Manager.Instance.UpdateUserSkill("skill4", 2);
            // One monster from each door.
            TestGame.Play(TestGame.Wave(2000, 1500, 1));
            g.Do("scene Map1\nwait 3");
            // Waits up to 30 s until both monsters have stopped moving, so both attack before the
            // first freeze.
            for (int i = 0; i < 300 && Monsters().Count(m => !m.GetComponent<MonsterMove>().isMove) < 2; i++) g.Do("wait 0.1");
            Assert.Equal(2, Monsters().Count(m => !m.GetComponent<MonsterMove>().isMove));
            g.Cast("Freeze");
            int health = Health();
            g.Do("wait 4");
            g.Cast("Freeze");
            // The second freeze's pause lasts 6 s from its own start, and the first one's restart is dropped.
            Assert.Equal(health, Health());
            g.Do("wait 5.9");
            // No damage from the second freeze's start through the following 5.9 s.
            Assert.Equal(health, Health());
            // Two monsters, one hit of 5 each every 1.6 s.
            g.Do("wait 8");
            // Over 8 s, two monsters hitting every 1.6 s give about 2 × 5 = 10 hits of 5; the
            // range 8 to 11 leaves room for the timing of the first and last hits.
            Assert.InRange((health - Health()) / 5, 8, 11);
        }

        [Fact]
        public void ABossKilledDuringAFreezeLeavesTheFieldEmptyWhenTheFreezeEnds()
        {
            using var g = new TestGame();
            g.Profile.userChars[0].attack = 4000;
            g.Profile.userChars[0].health = 100000;
            Manager.Instance.UpdateUserSkill("skill4", 2);
            BossMission("boss1", TestGame.Wave(10000, 1500, 1));
            g.Do("scene Map1\nwait 2.5");
            g.Cast("Freeze");
            g.Do("wait 2");
            for (int i = 0; i < 100 && Find("Boss1(Clone)") != null; i++) g.Do(Touch(Find("Boss1(Clone)").transform.position));
            g.Do("release");
            Assert.Null(Find("Boss1(Clone)"));
            // The boss died while the freeze was still on screen.
            Assert.Contains("[Effect/freeze]", g.Show("Canvas/FreezeEffect"));
            for (int i = 0; i < 50 && g.Show("Canvas/FreezeEffect").Contains("[Effect/freeze]"); i++) g.Do("wait 0.1");
            g.Do("wait 0.3");
            // Up to 5 s for the freeze effect to clear, then 0.3 s; the wave that followed the
            // boss must not have put any monster on the field.
            Assert.Empty(Monsters());
        }

        [Fact]
        public void AFreezeThatEndsAfterTheWaveFinishedLeavesTheNextWaveInTurn()
        {
            using var g = new TestGame();
            g.Profile.userChars[0].attack = 4000;
            g.Profile.userChars[0].health = 100000;
            Manager.Instance.UpdateUserSkill("skill4", 2);
            TestGame.Play(TestGame.Wave(2000, 1500, 1), TestGame.Wave(2000, 1500, 1), TestGame.Wave(2000, 1500, 1));
            g.Do("scene Map1\nwait 4.5");
            Image bar = Find("Canvas/Status/Bar").GetComponent<Image>();
            // Three waves, first wave running: the status bar is at 1/3, checked to 2 decimals.
            Assert.Equal(1f / 3, bar.fillAmount, 2);
            Assert.Equal(2, Monsters().Count);
            g.Cast("Freeze");
            g.Do("wait 1");
            // Keeps touching the first monster still active until none remain, up to 10 s.
            for (int i = 0; i < 100 && Monsters().Count > 0; i++) g.Do(Touch(Monsters()[0].position));
            g.Do("release");
            // The freeze ends before the next wave comes, 3 s after the last death.
            Assert.Contains("[Effect/freeze]", g.Show("Canvas/FreezeEffect"));
            g.Do("wait 2.7");
            Assert.DoesNotContain("[Effect/freeze]", g.Show("Canvas/FreezeEffect"));
            Assert.Equal(1f / 3, bar.fillAmount, 2);
            g.Do("wait 0.8");
            Assert.InRange(bar.fillAmount, 1f / 3, 0.6f);
            // 3.5 s after the last kill the bar has moved past 1/3 but not above 0.6, and the next
            // wave's two monsters are on the field.
            Assert.Equal(2, Monsters().Count);
        }

        [Fact]
        public void Boss5AttacksAtItsNormalPaceAfterAFreeze()
        {
            using var g = new TestGame();
            Manager.Instance.UpdateUserSkill("skill4", 2);
            BossMission("boss5");
            g.Do("scene Map1\nwait 2.5");
            Use(g, "Freeze");
            g.Do("wait 5.1");
            var bullets = new HashSet<GameObject>();
            // 300 steps of 0.02 s watch 6 s of play; the set counts each bullet object once
            // however many steps it stays on screen.
            for (int i = 0; i < 300; i++)
            {
                g.Do("wait 0.02");
                bullets.UnionWith(EngineHost.RootObjects().Where(o => o.name == "BulletBoss5(Clone)"));
            }
            Assert.InRange(bullets.Count, 2, 4);
        }
    }
}
