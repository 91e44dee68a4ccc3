/*
 * Keeps a static reference to the first instance and caches the first active character from the
 * player profile.
 */
using UnityEngine;

public class Character_Manager : MonoBehaviour {

	public static Character_Manager This;

	public UserChar uchar;

	void Awake () {
		if (This != null) {
			Destroy (this);
		}
		else {
			This = this;
		}

		// If no character is active, uchar stays null.
		foreach (UserChar chr in Singleton<Manager> .Instance.playerProfile.userChars ) {
			if (chr.isActive) {
				uchar = chr;
				break;
			}
		}
	}

	// Use this for initialization
	void Start () {}

}
