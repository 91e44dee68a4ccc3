/*
 * Shows and hides the quit confirmation. Show_Dialog_Quit displays the panel and black backdrop
 * and sets isShow, which GetStatus reports to the Escape handler. No and SetHiden only hide the
 * dialog, while Yes hides it and calls Application.Quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ObServerDispatcher;

public class Dialog_ExitGame_Manager : MonoBehaviour {

	[SerializeField]
	private GameObject cont;
	
	[SerializeField]
	private GameObject bgBlack;
	
	public static Dialog_ExitGame_Manager This;

	private bool isShow;

	/// <summary>
	/// The singleton and the listener are set up in Start, so This is null before that.
	/// </summary>
	void Start () {
		if (This != null)
			Destroy (this);
		else
			This = this;

		this.RegisterListener(EventID.Show_Dialog_Quit, (sender, param) => CallBack_Event_Show_DialogQuit());
	}

	void CallBack_Event_Show_DialogQuit () {
		isShow = true;
		cont.SetActive(true);
		bgBlack.SetActive(true);
	}

	public void ClickButtonNo () {
		isShow = false;
		cont.SetActive(false);
		bgBlack.SetActive(false);
	}

	public void ClickButtonYes () {
		isShow = false;
		cont.SetActive(false);
		bgBlack.SetActive(false);
		Application.Quit();
	}

	public bool GetStatus () {
		return isShow;
	}

	public void SetHiden () {
		ClickButtonNo();
	}

}
