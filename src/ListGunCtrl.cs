/*
 * Fills and slides the gun selection list. Listeners are registered in Awake, so they are in place
 * before GameManager's Start posts Create_New_Game. A new game fills the buttons from the
 * profile's active guns, and a trial fills them with six fixed gun ids. Show_List_Gun toggles the
 * Animator integer States between 1 and 0, and Change_Gun closes the list.
 */
using UnityEngine;
using PaperPlaneTools;
using ObServerDispatcher;

public class ListGunCtrl : MonoBehaviour 
{
	const string	animState						= "States";
	[SerializeField]
	bool isShow;
	Animator amn;
	[SerializeField]
	GameObject cont;
	[SerializeField]
	ButtonChangeGunCtr[] btnChangeGun;
	// Use this for initialization
	void Awake () 
	{		
		this.RegisterListener(EventID.Create_New_Game, (sender, parm) => CallBackNewGame());
		this.RegisterListener(EventID.Show_List_Gun, (sender, param) => CallBackShowListGun());
		this.RegisterListener(EventID.Create_New_Trial, (sender, param) => CallBackTrialGame());
		this.RegisterListener(EventID.Change_Gun, (sender, param) => HidenListGun(param));
	}

	void CallBackNewGame()
	{
		cont.SetActive(true);
		amn = cont.GetComponent<Animator>();
		isShow = false;
		int item = 0;
		// Active guns fill btnChangeGun in profile order, so the array needs at least as many
		// buttons as there are active guns. Buttons past that count keep their earlier setup.
		foreach(UserGun u in Singleton<Manager>.Instance.playerProfile.userGuns)
		{
			if(u.isActive == true)
			{
				btnChangeGun[item].Init(u.gunId);
				item++;
			}
		}
	}

	void CallBackTrialGame()
	{
		// A trial needs at least six buttons.
		btnChangeGun[0].Init("gun2");
		btnChangeGun[1].Init("gun6");
		btnChangeGun[2].Init("gun9");
		btnChangeGun[3].Init("gun12");
		btnChangeGun[4].Init("gun8");
		btnChangeGun[5].Init("supergun");
		isShow = false;
		cont.SetActive(true);
		amn = cont.GetComponent<Animator>();
	}


	/// <summary>
	/// amn is set only by the new-game or trial handlers, so one of them must run before the first
	/// toggle.
	/// </summary>
	void CallBackShowListGun()
	{
		if(isShow == true)
		{
			isShow = false;
			amn.SetInteger("States", 0);
		}
		else
		{
			isShow = true;
			amn.SetInteger("States", 1);
		}
	}

	public void HidenListGun()
	{
		if(isShow == true)
		{
			amn.SetInteger("States", 0);
			isShow = false;
		}
	}

	void HidenListGun(object param)
	{
		if(isShow == true)
		{
			amn.SetInteger("States", 0);
			isShow = false;
		}
	}
}
