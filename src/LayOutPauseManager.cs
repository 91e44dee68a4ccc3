/*
 * Drives the pause panel and its buttons. ClickBtn_Set_Pause posts Game_Set_Pause and shows
 * content. ClickBtn_Remove_Pause hides it and posts Game_Remove_Pause, and Create_Restart_Game
 * also hides it. The sound button label is in Vietnamese when strLanguage is vi and in English
 * otherwise. It is refreshed at Start, on each pause and after each toggle.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ObServerDispatcher;

public class LayOutPauseManager : MonoBehaviour 
{
	[SerializeField]
	GameObject content;
	[SerializeField]
	Button btnSound;

	void Start()
	{
		this.RegisterListener(EventID.ClickBtn_Set_Pause, (sender, param) => CallBack_EventSetPauseGame());
		this.RegisterListener(EventID.ClickBtn_Remove_Pause, (sender, param) => CallBack_EventRemovePauseGame());
		this.RegisterListener(EventID.Create_Restart_Game, (sender, param) => CallBack_Event_CreateRestartGame());
		// A false state shows SOUND ON and a true state shows SOUND OFF. The pause handler repeats
		// the same mapping.
		if(Immortal.instance.SoundButtonState() == false)
		{
			if(Singleton<Manager>.Instance.strLanguage == "vi")
			{
				btnSound.GetComponentInChildren<Text>().text = "BẬT ÂM";
			}
			else
			{
				btnSound.GetComponentInChildren<Text>().text = "SOUND ON";
			}
		}
		else
		{
			if(Singleton<Manager>.Instance.strLanguage == "vi")
			{
				btnSound.GetComponentInChildren<Text>().text = "TẮT ÂM";
			}
			else
			{
				btnSound.GetComponentInChildren<Text>().text = "SOUND OFF";
			}
		}
	}

	void CallBack_EventSetPauseGame()
	{
		// Game_Set_Pause makes GameManager set timeScale to zero and TouchToShot ignore touches.
		this.PostEvent(EventID.Game_Set_Pause);
		content.SetActive(true);
		if(Immortal.instance.SoundButtonState() == false)
		{
			if(Singleton<Manager>.Instance.strLanguage == "vi")
			{
				btnSound.GetComponentInChildren<Text>().text = "BẬT ÂM";
			}
			else
			{
				btnSound.GetComponentInChildren<Text>().text = "SOUND ON";
			}
		}
		else
		{
			if(Singleton<Manager>.Instance.strLanguage == "vi")
			{
				btnSound.GetComponentInChildren<Text>().text = "TẮT ÂM";
			}
			else
			{
				btnSound.GetComponentInChildren<Text>().text = "SOUND OFF";
			}
		}
	}

	void CallBack_EventRemovePauseGame()
	{
		content.SetActive(false);
		this.PostEvent(EventID.Game_Remove_Pause);
	}

	void CallBack_Event_CreateRestartGame()
	{
		content.SetActive(false);
	}

	public void ClickContinue()
	{
		SoundManager.Instance.ButtonSound();
		// Continue goes through ClickBtn_Remove_Pause, so the panel hides and Game_Remove_Pause
		// resumes time.
		this.PostEvent(EventID.ClickBtn_Remove_Pause);
	}

	public void ClickRestart()
	{
		SoundManager.Instance.ButtonSound();
		// Listeners reset for a restart before the current scene is reloaded by its build index.
		this.PostEvent(EventID.Create_Restart_Game);
        SceneManager.LoadScene(Application.loadedLevel);
	}

	public void ClickMenu()
	{
		SoundManager.Instance.ButtonSound();
		SceneManager.LoadScene("UIMenu");
	}
	public void ClickQuit()
	{		
		SoundManager.Instance.ButtonSound();
		this.PostEvent(EventID.Show_Dialog_Quit);
	}

	public void ClickBtnSound()
	{
		// Uses the bool SoundButton returns: true shows the turn-off label and false the turn-on
		// label.
		if(Immortal.instance.SoundButton() == true)
		{
			if(Singleton<Manager>.Instance.strLanguage == "vi")
			{
				btnSound.GetComponentInChildren<Text>().text = "TẮT ÂM";
			}
			else
			{
				btnSound.GetComponentInChildren<Text>().text = "SOUND OFF";
			}
		}
		else
		{
			if(Singleton<Manager>.Instance.strLanguage == "vi")
			{
				btnSound.GetComponentInChildren<Text>().text = "BẬT ÂM";
			}
			else
			{
				btnSound.GetComponentInChildren<Text>().text = "SOUND ON";
			}
		}
	}
}
