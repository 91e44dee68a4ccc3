/*
 * Loads the scene named UIMission when clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Button_Chose_Level_Ctr : MonoBehaviour {
	public void Click () {
		SceneManager.LoadScene("UIMission");
	}
}
