/*
 * Enables the start button only for a character the user owns, and on click saves the game before
 * loading scene Map1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ObServerDispatcher;

public class Button_Start_Game_Ctr : MonoBehaviour {

	[SerializeField]
	private Button btnStart;

	void Start () {
		// This is registered in Start, so events posted before this object's Start are not
		// received.
		this.RegisterListener(EventID.Show_Infor_Character, (sender, param) => CallBack_Event_Show_Infor_Character(param));
	}

	void CallBack_Event_Show_Infor_Character (object param) {
		string id = (string)param;
		if (Singleton<Manager>.Instance.GetUserCharByID(id) == null) {
			btnStart.interactable = false;
		}
		else {
			btnStart.interactable = true;
		}		
	}

	public void ClickButton () {
		SoundManager.Instance.ButtonSound();
		Singleton<Manager>.Instance.SaveGame();
		SceneManager.LoadScene("Map1");
	}

}
