/*
 * Plays background music across scenes from one persistent instance. Each call picks a random clip
 * from its array and restarts the shared AudioSource only if the pick differs from the current
 * clip.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

	public static MusicManager Instance;

	// Use this for initialization
	void Awake ()
	{
		if (Instance != null) 
		{
			Destroy (this.gameObject);
			return;
		}
		DontDestroyOnLoad (this.gameObject);
		Instance = this;
		source = GetComponent<AudioSource> ();
	}

	[SerializeField]
	AudioClip[] menu;

	[SerializeField]
	AudioClip[] inGame;

	AudioSource source;

	public void PlayMenuMusic()
	{
		AudioClip random = menu [Random.Range (0, menu.Length)];
		if (random != source.clip) 
		{
			source.clip = random;
			source.Play ();
		}
	}

	public void PlayInGameMusic()
	{
        // Any exception, such as an index error from an empty inGame array, is swallowed, so the
        // call then plays nothing.
        try
        {
            AudioClip random = inGame[Random.Range(0, inGame.Length)];
            if (random != source.clip)
            {
                source.clip = random;
                source.Play();
            }
        }
        catch { }
	}
}
