/*
 * On each Escape key release, hides the quit dialog if it is shown, otherwise posts
 * Show_Dialog_Quit.
 */
using UnityEngine;
using ObServerDispatcher;

public class Button_Escape_Manager : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)) {
			print ("x");
			if (Dialog_ExitGame_Manager.This.GetStatus()) {
				Dialog_ExitGame_Manager.This.SetHiden();
			}
			else {
				this.PostEvent(EventID.Show_Dialog_Quit);
			}
		}
	}
}
