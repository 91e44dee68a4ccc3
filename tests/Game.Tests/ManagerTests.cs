/*
 * Exercises the Manager singleton directly: money, ownership, upgrades, skill charges and mission
 * progress, then starts again on the same prefs directory to check what was saved. Start points
 * GAME_PREFS_DIR at a directory before resetting the host and reading Manager.Instance.
 * NewPrefsDir gives each test its own new directory, so saved data from one test never reaches
 * another.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Manager as the shop, play and victory code call it, and what a new start of the program reads back.
    public class ManagerTests
    {
        static Manager Start(string prefsDir)
        {
            // Set before the reset, the order a restart relies on to read the same saved data.
            Environment.SetEnvironmentVariable("GAME_PREFS_DIR", prefsDir);
            EngineHost.Reset();
            return Manager.Instance;
        }

        static string NewPrefsDir()
        {
            // A GUID in N format, 32 hex digits without hyphens, makes the name unique per call.
            string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void FirstRunProfileAndPurchasesSurviveARestart()
        {
            string prefs = NewPrefsDir();
            Manager m = Start(prefs);
            PlayerProfile p = m.playerProfile;
            // First run: char1 and gun1 are owned and active, char2 is not owned, and the current
            // mission is the first of the first map.
            Assert.True(m.GetUserCharByID("char1").isActive);
            Assert.True(m.GetUserGunByID("gun1").isActive);
            Assert.Null(m.GetUserCharByID("char2"));
            Assert.Same(m.maps[0].list_Mission[0], m.curentMission);
            int gold = p.gold, diamond = p.diamond;

            // Net effect on money: gold -100 +300 and diamonds -10 +200, checked after the
            // restart.
            m.UseGold(100);
            m.UseDiamond(10);
            m.PurchaseDiamond(200);
            m.PurchaseGold(300);
            // Adding char2 with false owns it without activating it and copies its base health
            // from the static data.
            m.UpdateCharater(m.GetStaticCharacterByID("char2"), false);
            UserChar char2 = m.GetUserCharByID("char2");
            Assert.False(char2.isActive);
            Assert.Equal(m.GetStaticCharacterByID("char2").health, char2.health);
            // The attribute is changed on the object, then written back through
            // UpdateAttributeUserCharater.
            char2.defence += 3;
            m.UpdateAttributeUserCharater(char2);
            // Activating char2 leaves char1 inactive, as the restart shows.
            m.UpdateActiveUserCharacter("char2");
            m.UpdateGun(m.GetStaticGunByID("gun3"), false);
            m.UpdateUserGun(m.GetUserGunByID("gun3"), true);
            // Two charges are bought and one is taken off directly on the object, and SaveGame
            // stores the resulting 1.
            m.UpdateUserSkill("skill4", 1);
            m.UpdateUserSkill("skill4", 1);
            m.GetUserSkillByID("skill4").numb -= 1;
            m.SaveGame();

            m = Start(prefs);
            Assert.Equal(gold - 100 + 300, m.playerProfile.gold);
            Assert.Equal(diamond - 10 + 200, m.playerProfile.diamond);
            Assert.False(m.GetUserCharByID("char1").isActive);
            Assert.True(m.GetUserCharByID("char2").isActive);
            Assert.Equal(m.GetStaticCharacterByID("char2").defend + 3, m.GetUserCharByID("char2").defence);
            Assert.True(m.GetUserGunByID("gun3").isActive);
            Assert.Equal(1, m.GetUserSkillByID("skill4").numb);
        }

        [Fact]
        public void MoneyChangesRefreshTheGoldLabel()
        {
            Manager m = Start(NewPrefsDir());
            // GoldCtrl is added while its object is inactive, so Unity holds back its Awake and
            // OnEnable until SetActive(true), after txtGold has been set.
            UnityEngine.UI.Text label = new GameObject().AddComponent<UnityEngine.UI.Text>();
            GameObject hud = new GameObject();
            hud.SetActive(false);
            Host.Editor.Set(hud.AddComponent<GoldCtrl>(), "txtGold", label);
            hud.SetActive(true);
            // The gift must reach the label, which then shows the profile's new gold.
            m.GiftGold(25);
            Assert.Equal(m.playerProfile.gold.ToString(), label.text);
        }

        [Fact]
        public void WinningMovesProgressOnAcrossMapsAndStopsAtTheLastMission()
        {
            string prefs = NewPrefsDir();
            Manager m = Start(prefs);
            Mission won = m.curentMission;
            // Arguments are map id, mission index, stars and the win flag. Winning the first
            // mission moves missionIndex to 1 on map 0 but leaves curentMission as it was.
            m.GameEnd("map1", 0, 3, true);
            Assert.Same(won, m.curentMission);
            Assert.Equal((0, 1), (m.playerProfile.currentMapIndex, m.missionIndex));

            // Winning mission index 5, the last of map1, moves on to map index 1, mission 0.
            m.GameEnd("map1", 5, 2, true);
            Assert.Equal((1, 0), (m.playerProfile.currentMapIndex, m.missionIndex));
            // Winning the last mission of the last map keeps both indices at 5.
            m.GameEnd("map6", 5, 1, true);
            Assert.Equal((5, 5), (m.playerProfile.currentMapIndex, m.missionIndex));

            // After the restart the current mission is that last one, m6-6.
            m = Start(prefs);
            Assert.Equal("m6-6", m.curentMission.id);
        }

        [Fact]
        public void EveryIdTheCodeNamesHasItsData()
        {
            Manager m = Start(NewPrefsDir());
            // Twelve numbered guns plus two named ones must each point to an existing bullet.
            for (int i = 1; i <= 12; i++) Assert.NotNull(m.GetBulletByID(m.GetStaticGunByID("gun" + i).bullet_id));
            foreach (string id in new[] { "supergun", "danchum" }) Assert.NotNull(m.GetBulletByID(m.GetStaticGunByID(id).bullet_id));
            foreach (string id in new[] { "airskill", "superbullet", "danchum" }) Assert.NotNull(m.GetBulletByID(id));
            for (int i = 1; i <= 8; i++) Assert.NotNull(m.GetMonsterById("mon" + i));
            foreach (string id in new[] { "boss1", "boss2", "boss4", "boss5", "boss6" }) Assert.NotNull(m.GetMonsterById(id));
            for (int i = 1; i <= 6; i++) Assert.NotNull(m.GetStaticSkillByID("skill" + i));
            for (int i = 1; i <= 4; i++) Assert.NotNull(m.GetStaticCharacterByID("char" + i));
            Assert.Equal("m6-6", m.maps[5].list_Mission[5].id);
            foreach (Map map in m.maps)
                foreach (Mission mission in map.list_Mission)
                {
                    // Each mission's waveCount must equal its parsed waves. A wave's bossid is
                    // either the string "null" or one of the listed bosses, which leave out boss3.
                    Assert.Equal(mission.waveCount, mission.list_Wave.Count);
                    foreach (Wave w in mission.list_Wave)
                        Assert.True(w.bossid == "null" || new[] { "boss1", "boss2", "boss4", "boss5", "boss6" }.Contains(w.bossid));
                }
        }
    }
}
