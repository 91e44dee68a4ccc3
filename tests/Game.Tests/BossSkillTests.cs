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
        // A one-wave mission whose wave is the data's wave of that boss.
        static void BossMission(string id)
        {
            Mission m = new Mission { id = "test", missionName = id, waveCount = 1, boss_id = id };
            m.list_Wave.Add(Manager.Instance.maps.SelectMany(p => p.list_Mission).SelectMany(x => x.list_Wave).First(w => w.bossid == id));
            Manager.Instance.curentMission = m;
        }

        static GameObject Find(string path) { return EngineHost.Find(path); }

        static bool Shown(string path) { return Find(path) != null && Find(path).activeInHierarchy; }

        static List<Transform> Monsters()
        {
            return new[] { "World/Door1", "World/Door2" }.SelectMany(d => Find(d).transform.Cast<Transform>())
                .Where(m => m.gameObject.activeSelf).ToList();
        }

        static int Health() { return Find("World/Character").GetComponent<OnCharacterHeathControll>().health; }

        static string Touch(Vector3 p)
        {
            return string.Format(CultureInfo.InvariantCulture, "touch {0} {1}\nwait 0.1", p.x, p.y);
        }

        [Fact]
        public void EachBossSpawnsInItsWaveAttacksTakesHitsDiesThroughItsClipAndTheWaveMovesOn()
        {
            foreach (string id in new[] { "boss1", "boss2", "boss4", "boss5", "boss6" })
            {
                using var g = new TestGame();
                g.Profile.userChars[0].attack = 4000;
                g.Profile.userChars[0].health = 1000;
                BossMission(id);
                string boss = "B" + id.Substring(1) + "(Clone)";
                g.Do("scene Map1\nwait 2.1");
                Assert.True(Shown(boss), id);
                Assert.Contains("Boss [Icon/Boss/" + id + "]", g.Show("Canvas/Status"));
                g.Do("wait 4");
                Assert.True(EngineHost.RootObjects().Any(o => o.name.StartsWith("BulletBoss")), id);
                Assert.True(Health() < 1000, id);
                // Boss6's buff clip raises its shield 6-11 s after it came.
                if (id == "boss6") Assert.Contains("Shield [Boss/shield", g.Do("wait 7.5\nshow " + boss));
                Image bar = Find(boss).GetComponentInChildren<Image>();
                for (int i = 0; i < 300 && bar.fillAmount == 1f; i++) g.Do(Touch(Find(boss).transform.position));
                Assert.Contains("Bar [Boss/bar] fill=", g.Show(boss));
                for (int i = 0; i < 300 && Find(boss) != null; i++) g.Do(Touch(Find(boss).transform.position));
                Assert.Null(Find(boss));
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
            for (int i = 1; i <= 6; i++) Manager.Instance.UpdateUserSkill("skill" + i, 2);
            BossMission("boss1");
            g.Do("scene Map1\nwait 2.5");

            Use(g, "SuperGun");
            Assert.Equal(1, Manager.Instance.GetUserSkillByID("skill1").numb);
            Assert.Contains("Gun [Guns/supergun]", g.Do("wait 7.9\nshow World/Character"));
            Assert.Contains("Gun [Guns/gun1]", g.Do("wait 0.2\nshow World/Character"));

            // Hits on the shield flash it with its sound and take no health.
            int health = Health();
            string seen = Use(g, "Shield") + g.Do("wait 5.9\nshow World/Character");
            Assert.Contains("Shield [Character/shield", seen);
            Assert.True(Regex.Matches(seen, "sound: skillShield").Count > 1);
            Assert.Equal(health, Health());
            Assert.DoesNotContain("Shield [", g.Do("wait 0.2\nshow World/Character"));

            Use(g, "Slow");
            Boss1Move move = Find("Boss1(Clone)").GetComponent<Boss1Move>();
            Assert.Contains("Slow [Effect/slow]", g.Do("wait 5.9\nshow Boss1(Clone)"));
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
            Assert.NotEqual(x, BossX());

            List<Transform> monsters = Monsters();
            Assert.NotEmpty(monsters);
            Assert.Contains("sound: air", Use(g, "AirStrike") + g.Do("wait 0.55"));
            Assert.DoesNotContain(monsters, m => m.gameObject.activeSelf);
            Assert.True(Shown("Boss1(Clone)"));

            for (int i = 0; i < 100 && Health() > 240; i++) g.Do("wait 0.5");
            health = Health();
            Use(g, "Heal");
            Assert.InRange(Health(), health + 39, health + 50);

            for (int i = 0; i < 200 && !Shown("Canvas/Result/Content/Lose"); i++) g.Do("wait 0.5");
            monsters = Monsters();
            Assert.NotEmpty(monsters);
            g.Do("click Canvas/Result/Content/Lose/Revive");
            Assert.InRange(Health(), 280, 300);
            Assert.False(Shown("Canvas/Result/Content"));
            Assert.Contains("sound: skillPlasma", g.Do("wait 0.2"));
            Assert.DoesNotContain(monsters, m => m.gameObject.activeSelf);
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
            for (int i = 0; i < 300; i++)
            {
                g.Do("wait 0.02");
                bullets.UnionWith(EngineHost.RootObjects().Where(o => o.name == "BulletBoss5(Clone)"));
            }
            Assert.InRange(bullets.Count, 2, 4);
        }
    }
}
