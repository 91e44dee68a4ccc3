using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    // Registers the scenes by build index, then loads Boot (the persistent objects) and UIMenu.
    public static class Launcher
    {
        // Manager.strLanguage as its inspector value: "vi" or "en".
        public static string Language = "vi";

        public static void Start(string lang)
        {
            Language = lang;
            SceneManager.Register("Boot", 0, BootScene.Build);
            SceneManager.Register("UIMenu", 1, MenuScenes.BuildMenu);
            SceneManager.Register("UIMission", 2, MenuScenes.BuildMission);
            SceneManager.Register("Map1", 3, Map1Scene.Build);
            SceneManager.Register("UIEquip", 4, EquipScene.Build);
            SceneManager.Register("Trial", 5, TrialScene.Build);
            SceneManager.Register("EndGame", 6, MenuScenes.BuildEndGame);
            SceneManager.LoadScene("Boot");
            EngineHost.Step();
            SceneManager.LoadScene("UIMenu");
            EngineHost.Step();
        }
    }
}
