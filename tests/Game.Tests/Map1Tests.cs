/*
 * Plays the mission scene through TestGame scripts: time passes with wait, the finger acts with
 * touch, drag and release, and the returned text records sounds, ads and analytics alongside show
 * listings. Helpers find the live monsters under the two doors, aim touches at them until a
 * condition holds, count entries in that text and choose which mission of the first map is played.
 * The tests cover waves and the progress bar, shot costs, damage and rewards, and monster attacks.
 * They also cover gun switching, the victory and defeat panels, pause, the next-wave button and a
 * reused Monster8. The arithmetic in the asserts relies on a fresh profile of 5000 gold, 100
 * diamonds and 100 character health.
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
    // The mission scene (Map1): J11 waves, J12 shooting, J13 hits, J14 monster attacks, J16 gun change, J18 victory,
    // J19 defeat, J20 pause, J21 next wave, J28 ads and analytics.
    public class Map1Tests
    {
        // The live monsters under the doors.
        static Transform[] Monsters()
        {
            // activeSelf is used because dead monsters stay as children of the doors and are
            // switched off, and the same child later comes back.
            return new[] { "World/Door1", "World/Door2" }.SelectMany(d => EngineHost.Find(d).transform.Cast<Transform>())
                .Where(m => m.gameObject.activeSelf).ToArray();
        }

        static string Touch(Vector3 p)
        {
            // Invariant culture keeps the decimal point a dot on any machine, and each touch is
            // followed by a wait of 0.08.
            return string.Format(CultureInfo.InvariantCulture, "touch {0} {1}\nwait 0.08", p.x, p.y);
        }

        // Aims at the monsters on the field, one after another, as the player aims at what they see.
        static string Fight(TestGame g, float seconds, Func<bool> done)
        {
            // t is a pass counter, not elapsed time: each pass adds 0.1 while the script waits
            // 0.08 or 0.06, so seconds of 60 allow up to 600 passes. With no monster left the
            // finger is lifted, and the final release ends any touch still held.
            string seen = "";
            for (float t = 0; t < seconds && !done(); t += 0.1f)
            {
                Transform m = Monsters().FirstOrDefault();
                seen += g.Do(m == null ? "release\nwait 0.06" : Touch(m.position));
            }
            return seen + g.Do("release");
        }

        static bool Shown(string path) { return EngineHost.Find(path).activeInHierarchy; }

        /// <summary>
        /// Counts non-overlapping literal matches, and Regex.Escape keeps brackets and quotes in
        /// part from acting as pattern syntax.
        /// </summary>
        static int Count(string text, string part) { return Regex.Matches(text, Regex.Escape(part)).Count; }

        static int Price(TestGame g)
        {
            // Reads the number after SỬ DỤNG in the lose panel's price listing.
            return int.Parse(Regex.Match(g.Show("Canvas/Result/Content/Lose/Price"), "SỬ DỤNG (\\d+)").Groups[1].Value);
        }

        static void Play(int mission)
        {
            // mission is a zero-based index into the first map, so Play(2) shows Stage 1-3. The
            // index and the mission object are set together so they agree.
            Manager.Instance.missionIndex = mission;
            Manager.Instance.curentMission = Manager.Instance.maps[0].list_Mission[mission];
        }

        static string Win(TestGame g)
        {
            // Keeps shooting until the victory panel shows, for at most 600 passes.
            return Fight(g, 60f, () => Shown("Canvas/Result/Content/Victory"));
        }

        [Fact]
        public void WavesSpawnFromTheDoorsFillTheBarAndTheLastEndsInVictory()
        {
            using var g = new TestGame();
            Play(2);
            // After 2.5 seconds monsters are out, and the status shows the stage name and a single
            // flag.
            g.Do("scene Map1\nwait 2.5");
            string status = g.Show("Canvas/Status");
            Assert.Contains("Stage \"Stage 1-3\"", status);
            Assert.Contains("Flag1 [UI/flag]", status);
            Assert.DoesNotContain("Flag2 [", status);
            Assert.NotEmpty(Monsters());
            var bar = EngineHost.Find("Canvas/Status/Bar").GetComponent<UnityEngine.UI.Image>();
            // Fights only until the bar passes 0.55, then checks that the mission is still running
            // with monsters under both doors.
            Fight(g, 30f, () => bar.fillAmount > 0.55f);
            Assert.True(bar.fillAmount > 0.55f && bar.fillAmount < 1f);
            Assert.False(Shown("Canvas/Result/Content"));
            Assert.NotEmpty(EngineHost.Find("World/Door1").transform.Cast<Transform>());
            Assert.NotEmpty(EngineHost.Find("World/Door2").transform.Cast<Transform>());
            // The remaining waves end in victory, with a full bar and time stopped.
            Assert.Contains("sound: missionComplete", Win(g));
            Assert.True(Shown("Canvas/Result/Content/Victory"));
            Assert.Equal(1f, bar.fillAmount);
            Assert.Equal(0f, Time.timeScale);
        }

        [Fact]
        public void TouchingAboveTurnsFiresAndEveryShotCostsItsBulletsGold()
        {
            using var g = new TestGame();
            // Only gun2 is equipped: the starting gun is unequipped and gun2 is added as equipped.
            Manager.Instance.UpdateUserGun(g.Profile.userGuns[0], false);
            Manager.Instance.UpdateGun(Manager.Instance.GetStaticGunByID("gun2"), true);
            g.Do("scene Map1\nwait 1.2");
            // One touch fires a gun2 shot, which costs 2 gold and shows a -2 label.
            string seen = g.Do("touch 3 -2");
            Assert.Contains("sound: sungTia", seen);
            Assert.Contains("Cost(Clone) \"-2\"", g.Show("Canvas/Costs"));
            Assert.Contains("Legs [Character/char1LegsR]", g.Show("World/Character"));
            // 33.7 is atan(2/3) in degrees, and the body is expected at 360 + 33.7 - 90 = 303.7
            // within one decimal.
            Assert.Equal(360f + 33.7f - 90f, EngineHost.Find("World/Character/Body").transform.eulerAngles.z, 1);
            // Dragging to the other side keeps firing and flips the legs to the left sprite.
            seen += g.Do("drag -3 -2\nwait 1\nrelease");
            Assert.Contains("Legs [Character/char1LegsL]", g.Show("World/Character"));
            int shots = Count(seen, "sound: sungTia");
            Assert.True(shots >= 3);
            // Gold falls 2 for every shot sound: with 3 shots, 5000 becomes 4994.
            Assert.Equal(5000 - 2 * shots, g.Profile.gold);
            Assert.Contains("Gold \"" + g.Profile.gold + "\"", g.Show("Canvas"));
            // After release no more shots follow, and a touch as low as y = -4.5 fires none.
            Assert.DoesNotContain("sungTia", g.Do("wait 1"));
            Assert.DoesNotContain("sungTia", g.Do("touch 3 -4.5\nwait 0.5\nrelease"));
            // A touch that the system cancels ends the shooting as a lifted finger does.
            Assert.Contains("sungTia", g.Do("touch 3 -2\nwait 0.5"));
            // The cancel is raised between scripts while the finger is still down.
            Input.TouchCancel();
            Assert.DoesNotContain("sungTia", g.Do("wait 0.1\nwait 1"));

            // Leaves 1 gold, less than one 2-gold shot. The touch spends nothing, stops time and
            // asks the player to top up.
            Manager.Instance.UseGold(g.Profile.gold - 1);
            g.Do("touch 0 0\nwait 0.5\nrelease");
            Assert.Equal(1, g.Profile.gold);
            Assert.Equal(0f, Time.timeScale);
            Assert.Contains("SỐ VÀNG HIỆN TẠI QUÁ ÍT", g.Show("MessageBox"));
            g.Do("click MessageBox/Dialog/Ok");
            Assert.True(Shown("MoneyShop/Shop"));
        }

        [Fact]
        public void BulletsDamageAndKillMonstersWhichPayGoldAndShowTheirDeath()
        {
            using var g = new TestGame();
            g.Do("scene Map1\nwait 3.5");
            // Takes the first live monster. Its bar is the first Image under it, and its kind is
            // the first four letters of its name.
            Transform m = Monsters().First();
            var fill = m.GetComponentInChildren<UnityEngine.UI.Image>();
            string kind = m.name.Substring(0, 4);
            Monster stats = Manager.Instance.GetMonsterById(kind);
            string seen = "";
            while (fill.fillAmount == 1f) seen += g.Do(Touch(m.position));
            // Touches repeat until the bar first drops. One hit takes 13 health, so a monster of
            // 130 hp would show 0.9.
            Assert.Contains("sound: hitMonster", seen);
            Assert.Contains("Sprite [Effect/hit]", g.Show("World/Hits"));
            Assert.Equal(1f - 13f / stats.hp, fill.fillAmount, 2);
            while (m.gameObject.activeSelf) g.Do(Touch(m.position));
            g.Do("release");
            // Once the monster is switched off, the player has earned its gold, shown as a $
            // label, and a blood effect appears.
            Assert.Equal(5000 + stats.gold, g.Profile.gold);
            Assert.Contains("\"$" + stats.gold + "\"", g.Show("World/Coins"));
            Assert.Matches("Blood[12]\\(Clone\\)", g.Show("World/Deaths"));
        }

        [Fact]
        public void MonstersTakeFreeAttackPointsAndHitTheCharacterThroughItsArmour()
        {
            using var g = new TestGame();
            // Defence is set to 50, and each hit still takes 3 of the 100 health.
            g.Profile.userChars[0].defence = 50;
            string seen = g.Do("scene Map1\nwait 20");
            int hits = Count(seen, "sound: char1hit");
            Assert.True(hits > 0);
            // With 4 hits health is 88 and the avatar bar 0.88.
            Assert.Equal(100 - 3 * hits, EngineHost.Find("World/Character").GetComponent<OnCharacterHeathControll>().health);
            Assert.Contains("Health [UI/health] fill=" + (1f - 0.03f * hits).ToString("0.00", CultureInfo.InvariantCulture), g.Show("Canvas/Avatar"));
            // Positions of all attack and AoE points. The monsters standing exactly on one are
            // collected, and no two may share a point.
            var points = EngineHost.Find("World/AttackPoints").transform.Cast<Transform>()
                .Concat(EngineHost.Find("World/AoePoints").transform.Cast<Transform>()).Select(p => p.position).ToList();
            var taken = Monsters().Where(m => points.Contains(m.position)).Select(m => m.position).ToList();
            Assert.NotEmpty(taken);
            Assert.Equal(taken.Count, taken.Distinct().Count());
        }

        [Fact]
        public void TheGunListChangesTheGunItsFireClipAndBullet()
        {
            using var g = new TestGame();
            // gun3 is equipped beside gun1, so the list gets a second entry with its icon.
            Manager.Instance.UpdateGun(Manager.Instance.GetStaticGunByID("gun3"), true);
            g.Do("scene Map1\nwait 1.2");
            Assert.Contains("Gun2 [Icon/gun3]", g.Show("Canvas/ListGun"));
            // Shots from the starting gun cost nothing, so gold stays 5000.
            Assert.Contains("sound: sungTia", g.Do("touch 0 0\nrelease"));
            Assert.Equal(5000, g.Profile.gold);
            // Picking Gun2 swaps the held gun, the button icon and the fire sound, and each gun3
            // shot costs 3: 5000 - 3 = 4997.
            g.Do("click Canvas/ButtonGun\nclick Canvas/ListGun/Content/Gun2");
            Assert.Contains("Gun [Guns/gun3]", g.Show("World/Character"));
            Assert.Contains("ButtonGun [Icon/gun3]", g.Show("Canvas"));
            Assert.Contains("sound: sungGem", g.Do("touch 0 0\nrelease"));
            Assert.Equal(4997, g.Profile.gold);
            Assert.Contains("Cost(Clone) \"-3\"", g.Show("Canvas/Costs"));
        }

        [Fact]
        public void TheCharacterEntersWithOneSoundAndEachGun8ShotShowsItsCostOnce()
        {
            using var g = new TestGame();
            Manager.Instance.UpdateUserGun(g.Profile.userGuns[0], false);
            Manager.Instance.UpdateGun(Manager.Instance.GetStaticGunByID("gun8"), true);
            // The entry sound plays exactly once on scene load.
            Assert.Equal(1, Count(g.Do("scene Map1\nwait 1.2"), "sound: char1Init"));
            g.Do("touch 0 0\nrelease");
            int cost = Manager.Instance.GetBulletByID("bullet8").cost;
            // Shots are worked out from the gold spent, so 20 gold at cost 4 is 5 shots, and there
            // must be one cost label per shot.
            int shots = (5000 - g.Profile.gold) / cost;
            Assert.True(shots >= 1);
            Assert.Equal(shots, Count(g.Show("Canvas/Costs"), "\"-" + cost + "\""));
        }

        [Fact]
        public void VictoryGivesStarsAndRewardFromHealthSavesAndOffersRestartNextAndChoose()
        {
            using var g = new TestGame();
            g.Do("scene Map1");
            var health = EngineHost.Find("World/Character").GetComponent<OnCharacterHeathControll>();
            // Monsters get 12 seconds to hurt the character first, so the health left varies.
            g.Do("wait 12");
            string seen = Win(g);
            // Stars follow the health left: above 66 gives 3, above 33 gives 2, otherwise 1. The
            // reward is health times stars, so 70 health gives 3 stars and 210.
            int left = health.health, stars = left > 66 ? 3 : left > 33 ? 2 : 1;
            string panel = g.Show("Canvas/Result/Content/Victory");
            Assert.Contains("Reward \"THƯỞNG " + left * stars + "\"", panel);
            Assert.Equal(stars, Count(panel, "[UI/star]"));
            Assert.Contains("ads: show interstitial", seen);
            // The stars go to the first mission's slot, and progress moves to mission index 1.
            Assert.Equal(stars, g.Profile.missionStars[0]);
            Assert.Equal(1, g.Profile.missionIndex);

            // Restart replays 1-1 with time running again.
            g.Do("click Canvas/Result/Content/Victory/Restart\nwait 1.2");
            Assert.Equal("m1-1", Manager.Instance.curentMission.id);
            Assert.Equal(1f, Time.timeScale);
            Assert.Contains("Stage \"Stage 1-1\"", g.Show("Canvas/Status"));
            Win(g);
            // Next leads to the mission list, and Start from the equip screen then plays the next
            // mission, 1-2.
            g.Do("click Canvas/Result/Content/Victory/Next");
            Assert.Equal("UIMission", SceneManager.GetActiveScene().name);
            g.Do("scene UIEquip\nclick Canvas/Start\nwait 1.2");
            Assert.Contains("Stage \"Stage 1-2\"", g.Show("Canvas/Status"));
            Win(g);
            // The first mission's stars are unchanged by the later wins.
            Assert.Equal(stars, g.Profile.missionStars[0]);
            g.Do("click Canvas/Result/Content/Victory/Choose");
            Assert.Equal("UIMission", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void DefeatOffersReviveForDoublingDiamondsRetryAndChooseMission()
        {
            using var g = new TestGame();
            // Health 20 brings defeat quickly on the fifth mission.
            g.Profile.userChars[0].health = 20;
            Play(4);
            string seen = g.Do("scene Map1\nwait 30");
            Assert.True(Shown("Canvas/Result/Content/Lose"));
            Assert.Contains("ads: show interstitial", seen);
            Assert.Equal(0f, Time.timeScale);
            // Each lose post doubles the price; two hits in the death frame post it twice (the code's way).
            int price = Price(g);
            // The price is 10 doubled for each lose post after the first: one missionFailed sound
            // gives 10, two give 20.
            Assert.Equal(10 << (Count(seen, "sound: missionFailed") - 1), price);

            // Revive pays the price from the 100 diamonds, hides the panel, restarts time and
            // restores health to 20.
            g.Do("click Canvas/Result/Content/Lose/Revive\nwait 1");
            Assert.Equal(100 - price, g.Profile.diamond);
            Assert.False(Shown("Canvas/Result/Content"));
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(20, EngineHost.Find("World/Character").GetComponent<OnCharacterHeathControll>().health);
            // A second defeat costs at least twice as much.
            g.Do("wait 30");
            Assert.True(Price(g) >= 2 * price);

            // With 1 diamond left, Revive asks the player to top up, and Ok opens the money shop.
            Manager.Instance.UseDiamond(g.Profile.diamond - 1);
            g.Do("click Canvas/Result/Content/Lose/Revive");
            Assert.Contains("NẠP THÊM KIM CƯƠNG", g.Show("MessageBox"));
            g.Do("click MessageBox/Dialog/Ok");
            Assert.True(Shown("MoneyShop/Shop"));
            // Restart after closing the shop resumes play, and after the next defeat Choose leads
            // to the mission list.
            g.Do("click MoneyShop/Shop/Close\nclick Canvas/Result/Content/Lose/Restart\nwait 1.2");
            Assert.False(Shown("Canvas/Result/Content"));
            Assert.Equal(1f, Time.timeScale);
            g.Do("wait 30\nclick Canvas/Result/Content/Lose/Choose");
            Assert.Equal("UIMission", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void PauseContinueRestartMenuQuitAndSound()
        {
            using var g = new TestGame();
            g.Do("scene Map1\nwait 2");
            // Pausing freezes the progress bar, so its listing two seconds later is identical, and
            // touches fire nothing.
            Assert.Contains("Text \"TIẾP TỤC\"", g.Do("click Canvas/ButtonPause\nshow Canvas/Pause"));
            string bar = g.Show("Canvas/Status/Bar");
            Assert.Equal(bar, g.Do("wait 2\nshow Canvas/Status/Bar"));
            Assert.DoesNotContain("sungTia", g.Do("touch 0 0\nrelease"));
            // Continue hides the menu, and the bar moves again.
            g.Do("click Canvas/Pause/Content/Continue");
            Assert.False(Shown("Canvas/Pause/Content"));
            Assert.NotEqual(bar, g.Do("wait 1\nshow Canvas/Status/Bar"));

            // Quit asks first. No returns to the pause menu, whose Restart resumes with time at 1.
            g.Do("click Canvas/ButtonPause\nclick Canvas/Pause/Content/Quit");
            Assert.True(Shown("Canvas/ExitDialog/Content"));
            g.Do("click Canvas/ExitDialog/Content/No\nclick Canvas/Pause/Content/Restart\nwait 0.5");
            Assert.False(Shown("Canvas/Pause/Content"));
            Assert.Equal(1f, Time.timeScale);

            // Muting sets the listener volume to 0 and no sound lines are recorded. The setting
            // survives a restart, where the button offers to turn sound back on.
            Assert.Contains("Text \"BẬT ÂM\"", g.Do("click Canvas/Pause/Sound\nshow Canvas/Pause"));
            Assert.Equal(0f, AudioListener.volume);
            Assert.DoesNotContain("sound:", g.Do("wait 1.2\ntouch 0 0\nrelease"));
            using var again = g.Restart();
            Assert.Contains("Text \"BẬT ÂM\"", again.Do("scene Map1\nshow Canvas/Pause"));
            Assert.Contains("Text \"TẮT ÂM\"", again.Do("click Canvas/Pause/Sound\nshow Canvas/Pause"));
            // With sound back on, going to the menu plays a click and loads UIMenu.
            Assert.Contains("sound: buttonClick", again.Do("click Canvas/ButtonPause\nclick Canvas/Pause/Content/Menu"));
            Assert.Equal("UIMenu", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void NextWaveRestartsTheMissionsWavesInPlace()
        {
            using var g = new TestGame();
            g.Do("scene Map1\nwait 6");
            var bar = EngineHost.Find("Canvas/Status/Bar").GetComponent<UnityEngine.UI.Image>();
            // After 6 seconds the bar is past 0.3. The button empties it without leaving the
            // scene, and three seconds later it has grown again but is still under 0.3.
            Assert.True(bar.fillAmount > 0.3f);
            g.Do("click Canvas/ButtonNextWave");
            Assert.Equal(0f, bar.fillAmount);
            Assert.Equal("Map1", SceneManager.GetActiveScene().name);
            g.Do("wait 3");
            Assert.True(bar.fillAmount > 0f && bar.fillAmount < 0.3f);
        }

        [Fact]
        public void NextWaveDuringTheWaitBetweenWavesLeavesOnlyTheRestartedWaves()
        {
            using var g = new TestGame();
            // High attack, and two identical waves, so each wave is half the bar: 0.5 after the
            // first.
            g.Profile.userChars[0].attack = 4000;
            TestGame.Play(TestGame.Wave(2000, 1500, 1), TestGame.Wave(2000, 1500, 1));
            g.Do("scene Map1\nwait 4.5");
            var bar = EngineHost.Find("Canvas/Status/Bar").GetComponent<UnityEngine.UI.Image>();
            Assert.Equal(0.5f, bar.fillAmount, 2);
            // Every monster is killed, so the button is pressed during the wait before wave two.
            Fight(g, 20f, () => Monsters().Length == 0);
            g.Do("click Canvas/ButtonNextWave");
            float last = 0f;
            // Over 4 seconds after the button the bar must never go down, and it ends at 0.5.
            for (int i = 0; i < 40; i++)
            {
                g.Do("wait 0.1");
                Assert.True(bar.fillAmount >= last);
                last = bar.fillAmount;
            }
            Assert.Equal(0.5f, last, 2);
        }

        [Fact]
        public void NextWaveAfterWinningABossWaveStillEndsItsWavesOnTheKills()
        {
            using var g = new TestGame();
            g.Profile.userChars[0].attack = 4000;
            g.Profile.userChars[0].health = 100000;
            // A small wave and then a boss wave, with huge health keeping the character alive.
            TestGame.Play(TestGame.Wave(2000, 1500, 1), TestGame.BossWave("boss1"));
            g.Do("scene Map1\nwait 4.5");
            Fight(g, 20f, () => Monsters().Length == 0);
            g.Do("wait 3.5");
            // Up to 300 touches are aimed at the boss while it exists.
            for (int i = 0; i < 300 && EngineHost.Find("Boss1(Clone)") != null; i++) g.Do(Touch(EngineHost.Find("Boss1(Clone)").transform.position));
            g.Do("release\nwait 1.5");
            Assert.True(Shown("Canvas/Result/Content/Victory"));

            // After the victory, the next-wave button starts the waves again, and the boss returns
            // once the first wave is cleared.
            g.Do("click Canvas/ButtonNextWave\nwait 4.5");
            Fight(g, 20f, () => Monsters().Length == 0);
            g.Do("wait 3.5");
            Assert.NotNull(EngineHost.Find("Boss1(Clone)"));
        }

        [Fact]
        public void AMonster8ThatDiedTakesItsRouteAndTurnsInvisibleAgainWhenReused()
        {
            using var g = new TestGame();
            g.Profile.userChars[0].health = 100000;
            // One charge of skill5 is granted so AirStrike can be cast and clear the field.
            Manager.Instance.UpdateUserSkill("skill5", 1);
            TestGame.Play(TestGame.Wave(60000, 1500, 8));
            g.Do("scene Map1\nwait 5");
            // Door1's first child is followed through its death and reuse.
            Transform m = EngineHost.Find("World/Door1").transform.GetChild(0);
            g.Cast("AirStrike");
            g.Do("wait 1");
            Assert.Empty(Monsters());
            // Waits up to 3 seconds for that child to be switched on again.
            for (int i = 0; i < 30 && !m.gameObject.activeSelf; i++) g.Do("wait 0.1");
            Assert.True(m.gameObject.activeSelf);
            // It heads along its route, not toward the origin.
            Vector3 start = m.position;
            g.Do("wait 0.3");
            Vector3 step = m.position - start;
            Assert.True(step.magnitude > 0.1f);
            // The cross product of the step with the start position is zero only for motion along
            // the line through the origin, so a value above 0.05 means it is not heading there.
            Assert.True(Mathf.Abs(step.x * start.y - step.y * start.x) > 0.05f);
            // Within 5 seconds it must become invisible again.
            for (int i = 0; i < 50 && !m.GetComponent<Monster8Move>().IsInvisible; i++) g.Do("wait 0.1");
            Assert.True(m.GetComponent<Monster8Move>().IsInvisible);
        }

        [Fact]
        public void TheMissionLogsItsLevelAndLoadsAnInterstitial()
        {
            using var g = new TestGame("en");
            // Loading the scene alone logs the level as 1-1 and loads an interstitial ad.
            string seen = g.Do("scene Map1");
            Assert.Contains("analytics: level 1-1", seen);
            Assert.Contains("ads: load interstitial", seen);
        }
    }
}
