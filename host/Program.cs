using System;
using UnityEngine;

namespace Host
{
    // The start: loads Boot then UIMenu and reads one command a line from standard input.
    public static class Program
    {
        public static int Main(string[] args)
        {
            string lang = "vi";
            for (int i = 0; i < args.Length - 1; i++)
            {
                if (args[i] == "--lang") lang = args[i + 1];
            }
            Launcher.Start(lang);
            string line;
            while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit") break;
                Commands.Run(line);
            }
            return 0;
        }
    }
}
