/*
 * Drives the menu scenes through TestGame text commands and checks the active scene, the printed
 * output, EngineHost.QuitRequested and the saved profile. Each test builds a fresh TestGame, whose
 * Do runs one command per line and returns only what those lines printed, so each assertion on a
 * Do result sees that call's output alone. The last test changes money through Manager and then
 * Restart starts again on the same prefs folder, so only what was saved reaches the second game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    // The menu scenes and what Boot keeps: J1 menu, J22 exit dialog, J26 music and sounds, J27 language, J29 saving.
    public class MenuTests
    {
        [Fact]
        public void PlayOpensTheMissionScreenAndBackReturns()
        {
            using var g = new TestGame();
            g.Do("click Canvas/ButtonPlay");
            Assert.Equal("UIMission", SceneManager.GetActiveScene().name);
            g.Do("click Canvas/ButtonBack");
            Assert.Equal("UIMenu", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void EscapeOpensAndClosesTheExitDialogAndYesQuits()
        {
            using var g = new TestGame();
            // Escape shows the dialog, so its Content child appears in the show output; No hides
            // it again, and two escapes in a row open and shut it.
            Assert.Contains("Content", g.Do("key escape\nshow Canvas/ExitDialog"));
            Assert.DoesNotContain("Content", g.Do("click Canvas/ExitDialog/Content/No\nshow Canvas/ExitDialog"));
            Assert.DoesNotContain("Content", g.Do("key escape\nkey escape\nshow Canvas/ExitDialog"));
            // Escape also opens the dialog from the mission screen, and QuitRequested turns true
            // only after Yes is clicked.
            g.Do("click Canvas/ButtonPlay\nkey escape");
            Assert.False(EngineHost.QuitRequested);
            g.Do("click Canvas/ExitDialog/Content/Yes");
            Assert.True(EngineHost.QuitRequested);
        }

        [Fact]
        public void MusicFollowsTheSceneAndButtonsSound()
        {
            using var g = new TestGame();
            Assert.Equal("menuMusic", MusicManager.Instance.GetComponent<AudioSource>().clip.name);
            Assert.Contains("sound: inGameMusic", g.Do("scene Map1"));
            Assert.Contains("sound: menuMusic", g.Do("scene UIMission"));
            // Going back to the menu prints no sound line, so the menu music already playing is
            // not restarted and this button plays no click.
            Assert.DoesNotContain("sound:", g.Do("click Canvas/ButtonBack"));
            Assert.Contains("sound: buttonClick", g.Do("scene UIEquip\nclick Canvas/Cash"));
            Assert.Contains("sound: buttonClick", g.Do("click MoneyShop/Shop/Close"));
        }

        [Fact]
        public void MenuTextsFollowTheLanguage()
        {
            using var vi = new TestGame("vi");
            Assert.Contains("\"CHƠI\"", vi.Show("Canvas"));
            using var en = vi.Restart("en");
            Assert.Contains("\"PLAY\"", en.Show("Canvas"));
            Assert.Contains("\"CHOOSE MISSION\"", en.Do("click Canvas/ButtonPlay\nshow Canvas"));
            Assert.Contains("\"YES\"", en.Do("key escape\nwait 0.02\nshow Canvas/ExitDialog"));
        }

        [Fact]
        public void GoldAndDiamondsSurviveARestart()
        {
            using var g = new TestGame();
            // Expected values are taken before the change: a fresh profile's 5000 gold and 100
            // diamonds give 5250 and 93.
            int gold = g.Profile.gold + 250, diamond = g.Profile.diamond - 7;
            Manager.Instance.GiftGold(250);
            Manager.Instance.UseDiamond(7);
            // Restart reuses PrefsDir, so the new game reads back what the first one saved, and
            // both values must appear together on the Canvas line.
            using var again = g.Restart();
            Assert.Contains("gold: " + gold + "  diamonds: " + diamond, again.Show("Canvas"));
        }
    }
}
