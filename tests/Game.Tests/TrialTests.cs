/*
 * Plays the Trial scene and the final Map1 mission through TestGame commands, reading state from
 * scene objects found with EngineHost.Find. Helpers count spawned monsters as the children of both
 * doors, read the character's health and build the two-click skill command, while WaitForTheEnd
 * polls in 2 s steps for the trial's end panel. Fight plays like a player: each step it closes any
 * open hint, touches the lowest active monster under a height limit and advances time, until its
 * condition holds or 600 steps pass. Time.timeScale is global, so tests assert on it after each
 * pause or end.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    // The Trial scene: J24 trial play and its two ends, J25 the tutorial hints; J30 the end of the game (EndGame).
    public class TrialTests
    {
        /// <summary>
        /// Closes both hints in order: the weapon hint comes just after 11 s and the skill hint
        /// after another 19 s, and each pauses the game until its Ok button is clicked.
        /// </summary>
        const string Hints = "wait 11.2\nclick Canvas/Tutorial/Weapon/ButtonOk\nwait 19.2\nclick Canvas/Tutorial/Skill/ButtonOk";

        static bool Shown(string path) { return EngineHost.Find(path).activeInHierarchy; }

        // Monsters the doors have made so far (the dead stay under their door, inactive).
        static int Spawned() { return EngineHost.Find("World/Door1").transform.childCount + EngineHost.Find("World/Door2").transform.childCount; }

        static int Health() { return EngineHost.Find("World/Character").GetComponent<OnCharacterHeathControll>().health; }

        static string Skill(string name) { return "click Canvas/ButtonSkill\nclick Canvas/ListSkill/Content/" + name; }

        static void WaitForTheEnd(TestGame g)
        {
            // Forty waits of 2 s give the trial up to 80 s of game time; the assertion after the
            // loop fails if the panel never showed.
            for (int i = 0; i < 40 && !Shown("Canvas/TutorialEnd/Panel"); i++) g.Do("wait 2");
            Assert.True(Shown("Canvas/TutorialEnd/Panel"));
            Assert.Equal(0f, Time.timeScale);
        }

        // Shoots the monster nearest the character (below y top), as the player does, closing the hints, until done
        // (60 s at most).
        static void Fight(TestGame g, Func<bool> done, float top = 3.5f)
        {
            // 600 steps of about 0.08 s each give the 60 s limit.
            for (int i = 0; i < 600 && !done(); i++)
            {
                foreach (string hint in new[] { "Weapon", "Skill" })
                    if (Shown("Canvas/Tutorial/" + hint)) g.Do("release\nclick Canvas/Tutorial/" + hint + "/ButtonOk");
                // Only active monsters count, since the dead stay under their door; ordering by y
                // picks the one lowest on screen, nearest the character.
                Transform m = new[] { "World/Door1", "World/Door2" }.SelectMany(d => EngineHost.Find(d).transform.Cast<Transform>())
                    .Where(t => t.gameObject.activeSelf && t.position.y < top).OrderBy(t => t.position.y).FirstOrDefault();
                // InvariantCulture keeps a decimal point in the coordinates whatever the machine's
                // culture; with no target any held touch is released.
                g.Do(m == null ? "release\nwait 0.06" : string.Format(CultureInfo.InvariantCulture, "touch {0} {1}\nwait 0.08", m.position.x, m.position.y));
            }
            // Leaves no touch held for the caller's next commands.
            g.Do("release");
        }

        [Fact]
        public void TrialPlaysAFixedLoadoutForFreeUntilDeathShowsTheEndWhoseButtonGoesToTheMenu()
        {
            using var g = new TestGame();
            g.Do("scene Trial");
            string hud = g.Show("Canvas");
            string[] guns = { "gun2", "gun6", "gun9", "gun12", "gun8", "supergun" };
            // Slot i + 1 of the gun list holds guns[i], and the gun button starts on the first of
            // them.
            for (int i = 0; i < guns.Length; i++) Assert.Contains("Gun" + (i + 1) + " [Icon/" + guns[i] + "]", hud);
            Assert.Contains("ButtonGun [Icon/gun2]", hud);
            Assert.Equal(1000, Health());
            // A shot plays its sound but costs nothing: gold stays at 5000 and no cost labels
            // appear.
            Assert.Contains("sound: sungTia", g.Do("touch 0 0\nwait 1\nrelease"));
            Assert.Equal(5000, g.Profile.gold);
            Assert.DoesNotContain("Cost(Clone)", g.Show("Canvas/Costs"));
            g.Do("wait 1.1");
            // One monster per door by 2.1 s and two per door by 4.1 s.
            Assert.Equal(2, Spawned());
            g.Do("wait 2");
            Assert.Equal(4, Spawned());

            g.Do(Hints + "\nclick Canvas/ButtonSkill");
            // Each of the six skills starts with a count of 1; AirStrike drops a coin without
            // adding gold, its count falls to 0, and a second use plays no air sound.
            Assert.Equal(6, Regex.Matches(g.Show("Canvas/ListSkill"), "Count \"1\"").Count);
            g.Do("click Canvas/ListSkill/Content/AirStrike\nwait 1.5");
            Assert.Contains("Coin(Clone)", g.Show("World/Coins"));
            Assert.Equal(5000, g.Profile.gold);
            Assert.Contains("AirStrike [Icon/Skill/skill5]\n      Count \"0\"", g.Do("click Canvas/ButtonSkill\nshow Canvas/ListSkill").Replace("\r", ""));
            Assert.DoesNotContain("sound: air", g.Do("click Canvas/ListSkill/Content/AirStrike\nwait 1"));

            // The boss is still absent after this wait and appears within the next 0.4 s; the
            // trial then ends with the character's death.
            g.Do("wait 5.4");
            Assert.Null(EngineHost.Find("Boss6(Clone)"));
            g.Do("wait 0.4");
            Assert.NotNull(EngineHost.Find("Boss6(Clone)"));
            WaitForTheEnd(g);
            Assert.True(Health() <= 0);
            Assert.Contains("Title \"KẾT THÚC CHƠI THỬ\"", g.Show("Canvas/TutorialEnd"));
            // The menu button also restores timeScale to 1.
            g.Do("click Canvas/TutorialEnd/Panel/ButtonMenu");
            Assert.Equal("UIMenu", SceneManager.GetActiveScene().name);
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void Boss6FleeingUpwardAtHalfHealthAlsoEndsTheTrial()
        {
            using var g = new TestGame();
            g.Do("scene Trial");
            // Fights until Boss6 spawns, then uses three skills and holds a touch at 0, 2 until
            // the boss's move component reports moveUp.
            Fight(g, () => EngineHost.Find("Boss6(Clone)") != null);
            GameObject boss = EngineHost.Find("Boss6(Clone)");
            Boss6Move move = boss.GetComponent<Boss6Move>();
            g.Do(Skill("AirStrike") + "\n" + Skill("Freeze") + "\n" + Skill("SuperGun") + "\ntouch 0 2");
            for (int i = 0; i < 60 && !move.moveUp; i++) g.Do("wait 0.1");
            g.Do("release");
            Assert.True(move.moveUp);
            Fight(g, () => Shown("Canvas/TutorialEnd/Panel"), 0f); // aiming low, to spare the fleeing boss
            // The boss climbing above y 14 with the character still alive ends the trial, just as
            // a death does.
            Assert.True(boss.transform.position.y > 14f);
            Assert.True(Health() > 0);
            Assert.Equal(0f, Time.timeScale);
        }

        [Fact]
        public void HintsAt11And30SecondsPauseTheGameUntilTheirButtonAndUnlockTheGunAndSkillButtons()
        {
            using var g = new TestGame("en");
            // At 10.8 s no hint is up and the gun button refuses clicks; by 11.2 s the weapon hint
            // shows and time has stopped.
            g.Do("scene Trial\nwait 10.8");
            Assert.False(Shown("Canvas/Tutorial/Weapon"));
            Assert.Contains("not interactable", g.Do("click Canvas/ButtonGun"));
            g.Do("wait 0.4");
            Assert.Contains("Text \"TAP THE GUN BUTTON TO CHANGE WEAPON\"", g.Show("Canvas/Tutorial"));
            Assert.Equal(0f, Time.timeScale);
            // While paused, 3.5 s of waiting and a touch neither fire a shot nor spawn a monster.
            int spawned = Spawned();
            Assert.DoesNotContain("sungTia", g.Do("wait 3\ntouch 0 0\nwait 0.5\nrelease"));
            Assert.Equal(spawned, Spawned());
            // The weapon hint enables only the gun button; the skill button stays disabled until
            // the second hint.
            string hud = g.Show("Canvas");
            Assert.Contains("ButtonSkill [Icon/skill] (disabled)", hud);
            Assert.DoesNotContain("ButtonGun [Icon/gun2] (disabled)", hud);

            g.Do("click Canvas/Tutorial/Weapon/ButtonOk");
            Assert.False(Shown("Canvas/Tutorial/Weapon"));
            Assert.Equal(1f, Time.timeScale);
            // Gun4 holds gun12 in the trial loadout; 19 s more reaches the skill hint.
            g.Do("click Canvas/ButtonGun\nclick Canvas/ListGun/Content/Gun4\nwait 19");
            Assert.Contains("ButtonGun [Icon/gun12]", g.Show("Canvas"));
            Assert.Contains("Text \"TAP THE SKILL BUTTON TO USE A SKILL\"", g.Show("Canvas/Tutorial"));
            Assert.Equal(0f, Time.timeScale);
            Assert.DoesNotContain("ButtonSkill [Icon/skill] (disabled)", g.Show("Canvas"));
            g.Do("click Canvas/Tutorial/Skill/ButtonOk\nwait 1");
            Assert.False(Shown("Canvas/Tutorial/Skill"));
            // With both hints closed, spawning resumes past the count taken while paused.
            Assert.True(Spawned() > spawned);
        }

        [Fact]
        public void WinningTheLastMissionOfMap6OpensEndGameWhoseBackReturnsToTheMenu()
        {
            using var g = new TestGame();
            Manager m = Manager.Instance;
            // Index 5 picks the sixth map and its sixth mission; 5000 health and nine air strikes
            // keep the character alive through the waves.
            g.Profile.currentMapIndex = m.missionIndex = 5;
            m.curentMission = m.maps[5].list_Mission[5];
            g.Profile.userChars[0].health = 5000;
            m.UpdateUserSkill("skill5", 9);
            m.UpdateUserSkill("skill4", 1);
            m.UpdateUserSkill("skill1", 1);
            g.Do("scene Map1");
            // Each wave ends when its time is up and an air strike has killed what it brought; then comes Boss6.
            for (int i = 0; i < 300 && EngineHost.Find("Boss6(Clone)") == null; i++)
                g.Do(StatusGameManager.This.isEndWave ? Skill("AirStrike") + "\nwait 3" : "wait 0.5");
            // Once Boss6 is out, both skills are used and the character keeps touching at the
            // boss's x until it is gone, for at most 300 steps.
            g.Do(Skill("Freeze") + "\n" + Skill("SuperGun"));
            GameObject boss = EngineHost.Find("Boss6(Clone)");
            for (int i = 0; i < 300 && boss != null; i++)
                g.Do(string.Format(CultureInfo.InvariantCulture, "touch {0} 2\nwait 0.1", boss.transform.position.x));
            g.Do("release\nwait 2");
            // Victory on this mission sends Next to the EndGame scene, and the profile's map and
            // mission indexes stay at 5 instead of moving on.
            Assert.True(Shown("Canvas/Result/Content/Victory"));
            g.Do("click Canvas/Result/Content/Victory/Next");
            Assert.Equal("EndGame", SceneManager.GetActiveScene().name);
            Assert.Contains("CHÚC MỪNG", g.Show("Canvas"));
            Assert.Equal(5, g.Profile.currentMapIndex);
            Assert.Equal(5, g.Profile.missionIndex);
            g.Do("click Canvas/ButtonBack");
            Assert.Equal("UIMenu", SceneManager.GetActiveScene().name);
        }
    }
}
