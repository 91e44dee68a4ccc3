using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    // Starts the game as the host does, on a fresh PlayerPrefs folder, and runs the player's commands.
    public class TestGame : IDisposable
    {
        public readonly string PrefsDir;
        readonly StringWriter output = new StringWriter();

        public TestGame(string lang = "vi", string prefsDir = null)
        {
            PrefsDir = prefsDir ?? Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(PrefsDir);
            Environment.SetEnvironmentVariable("GAME_PREFS_DIR", PrefsDir);
            EngineHost.Reset();
            EngineHost.Output = output;
            Launcher.Start(lang);
        }

        // A new start of the program on the same saved data.
        public TestGame Restart(string lang = "vi")
        {
            return new TestGame(lang, PrefsDir);
        }

        // Runs commands (one a line) and returns what they printed.
        public string Do(string commands)
        {
            output.GetStringBuilder().Clear();
            foreach (string line in commands.Split('\n')) Commands.Run(line);
            return output.ToString();
        }

        public string Show(string path = null)
        {
            return Do(path == null ? "show" : "show " + path);
        }

        public PlayerProfile Profile { get { return Manager.Instance.playerProfile; } }

        // Opens the mission's skill list and uses that skill.
        public string Cast(string skill)
        {
            return Do("click Canvas/ButtonSkill\nclick Canvas/ListSkill/Content/" + skill);
        }

        // Makes these waves the mission that Map1 plays.
        public static void Play(params Wave[] waves)
        {
            Mission m = new Mission { id = "test", missionName = "test", waveCount = waves.Length, boss_id = "boss1" };
            m.list_Wave.AddRange(waves);
            Manager.Instance.curentMission = m;
        }

        // The data's wave of that boss.
        public static Wave BossWave(string id)
        {
            return Manager.Instance.maps.SelectMany(p => p.list_Mission).SelectMany(x => x.list_Wave).First(w => w.bossid == id);
        }

        // A wave without a boss that lasts sum ms and sends one level-1 monster of one of these kinds (1-8) from
        // each door every refresh ms, the kinds equally likely.
        public static Wave Wave(int sum, int refresh, params int[] kinds)
        {
            Wave w = new Wave { bossid = "null", sum_time = sum, min_refresh_time = refresh, max_refesh_time = refresh };
            for (int i = 0; i < kinds.Length; i++)
            {
                typeof(Wave).GetField("etype" + (kinds[i] - 1)).SetValue(w, 1);
                typeof(Wave).GetField("echance" + (kinds[i] - 1)).SetValue(w, i < kinds.Length - 1 ? 99 / kinds.Length : 99 - 99 / kinds.Length * i);
            }
            return w;
        }

        public void Dispose()
        {
            EngineHost.Output = Console.Out;
        }
    }
}
