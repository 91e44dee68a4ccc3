using System;
using System.IO;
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

        public void Dispose()
        {
            EngineHost.Output = Console.Out;
        }
    }
}
