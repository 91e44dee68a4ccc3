/*
 * Plays menu music at start and picks music by scene build index on each load: menu music for 1
 * and 2, in-game music for 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckScene : MonoBehaviour {
	void Start () {
		MusicManager.Instance.PlayMenuMusic();
	}
	
	void OnLevelWasLoaded (int level) {
		if (level == 1) {
			MusicManager.Instance.PlayMenuMusic();
		}
		if (level == 2) {
			MusicManager.Instance.PlayMenuMusic();
		}
		if (level == 3) {
			MusicManager.Instance.PlayInGameMusic();
		}
	}

}
