using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Kept across scenes: the sound on/off setting (saved in PlayerPrefs "mute", applied through
/// AudioListener.volume) and the analytics calls, which here only write a log line.
/// </summary>
public class Immortal : MonoBehaviour
{
    public static Immortal instance;

    const string muteKey = "mute";

    void Awake()
    {
        if (instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(this.gameObject);
        ApplySound();
    }

    /// <summary>
    /// True when sound is on.
    /// </summary>
    public bool SoundButtonState()
    {
        return PlayerPrefs.GetInt(muteKey) == 0;
    }

    /// <summary>
    /// Turns sound off when on and on when off, saves it and returns the new state.
    /// </summary>
    public bool SoundButton()
    {
        PlayerPrefs.SetInt(muteKey, SoundButtonState() ? 1 : 0);
        PlayerPrefs.Save();
        ApplySound();
        return SoundButtonState();
    }

    void ApplySound()
    {
        AudioListener.volume = SoundButtonState() ? 1 : 0;
    }

    public void LogLevel(string missionName)
    {
        Debug.Log("analytics: level " + missionName);
    }

    public void LogScreen()
    {
        Debug.Log("analytics: screen " + SceneManager.GetActiveScene().name);
    }
}
