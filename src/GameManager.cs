/*
 * Runs a mission as a sequence of waves driven by events. Awake claims the static This slot and
 * registers listeners. Start posts Create_New_Game and Begin_Init_Monster, which reset the monster
 * count and load the current mission. ManagerWave starts CallNextWave, which announces each wave
 * and posts it as GameManager_Call_DoorSpawn. Spawns raise monsterCount and deaths on non-boss
 * waves lower it. A wave advances when the count reaches zero at the right moment or when a boss
 * dies, and after the last wave isWin is set and result_victory is posted. Pause and resume set
 * Time.timeScale, which also freezes the wave delays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ObServerDispatcher;

public class GameManager: MonoBehaviour 
{
	//****************
	// Đối tượng Singleton
	//****************

	//****************
	// Biến hệ thống
	//****************
	Mission mission;
	[SerializeField]
	int waveCount;
	[SerializeField]
	int monsterCount;
	[SerializeField]
	int wavePlaying;
	int level;
	List<Wave> waves;
    public bool isWin;
	//****************
	// Hàm hệ thống
	//****************
	public static GameManager This;
	void Awake()
	{
		if(This == null)
		{
			This = this;
		}
		else
		{
			Destroy(gameObject);
		}
		this.RegisterListener(EventID.Game_Set_Pause, (sender, parm) => CallBack_Event_PauseGame());
        this.RegisterListener(EventID.Game_Remove_Pause, (sender, parm) => CallBack_Event_RemovePauseGame());

		// Mons_Die and Robo_Die each have two listeners. One counts the death toward the wave end,
		// and the one registered below pays gold.
		this.RegisterListener(EventID.Mons_Die, (sender, param) => CheckEndWave());
		this.RegisterListener(EventID.Robo_Die, (sender, param) => CheckEndWave());
		this.RegisterListener(EventID.End_Spawn_Mons, (sender, param) =>  CheckEndWave_WhenEndSpawn());
		this.RegisterListener(EventID.Spawn_one_Monster, (sender, param) => Spawn_New_Monster());
		this.RegisterListener(EventID.Create_Restart_Game, (sender, parm) => CallBack_Event_RestartGame());
		this.RegisterListener(EventID.Create_Next_Wave_Game, (sender, parm) => CallBack_Event_NextGame());
		this.RegisterListener(EventID.Begin_Init_Monster, (sender, parm) => CallBack_Event_Init_Monster());

		this.RegisterListener(EventID.Mons_Die, (sender, param) => CallBack_Event_MonsterDie(param));
		this.RegisterListener(EventID.Robo_Die, (sender, param) => CallBack_Event_MonsterDie(param));
		this.RegisterListener(EventID.Create_New_Game, (sender, parm) => CallBack_Event_RemovePauseGame());
		this.RegisterListener(EventID.Killed_Boss, (sender, param) => CallBack_Event_BossDie());

	}
	void Start()
	{
		// Create_New_Game also resumes time through CallBack_Event_RemovePauseGame before the
		// mission loads.
		this.PostEvent(EventID.Create_New_Game);
		this.PostEvent(EventID.Begin_Init_Monster);
	}

	void LoadMission()
	{
        isWin = false;
		mission = Singleton<Manager>.Instance.curentMission;
		// A restart in place stops the previous mission's wave coroutines first.
		StopCoroutine("ManagerWave");
		StopCoroutine("CallNextWave");
		StartCoroutine("ManagerWave");
	}


	IEnumerator ManagerWave()
	{
		yield return new WaitForSeconds(1f);
		this.PostEvent(EventID.Game_Remove_Pause );
		
		System.Collections.ArrayList arrL = new System.Collections.ArrayList();
		waveCount = mission.waveCount;
		arrL.Add(waveCount);
		arrL.Add(mission.missionName);
		// A failing Set_Wave_Infor listener only prints its message, so the waves still start.
		try
		{
			this.PostEvent(EventID.Set_Wave_Infor, arrL );
		}
		catch(System.Exception e)
		{
			print(e.Message);
		}

		waves = mission.list_Wave;
		wavePlaying = 0;		
		StartCoroutine("CallNextWave");
		
	}
	IEnumerator CallNextWave()
	{
		print("x");
		// Example with waveCount 3: wave 0 waits 1 second, waves 1 and 2 wait 3 seconds, and the
		// pass with wavePlaying 3 waits 1 second before victory.
		if(wavePlaying == 0 || wavePlaying == waveCount)
		{
			yield return new WaitForSeconds(1f);
		}
		else
		{
			yield return new WaitForSeconds(3f);
		}
		this.PostEvent(EventID.Call_New_Wave);
		// Cleared before the new wave's spawns arrive through Spawn_one_Monster.
		monsterCount = 0;

		if(wavePlaying < waveCount)
		{
			System.Collections.ArrayList arrL = new System.Collections.ArrayList();
			arrL.Add(wavePlaying);
			// Run_StatusBar receives the wave index and that wave's sum_time.
			arrL.Add(waves[wavePlaying].sum_time);
			this.PostEvent(EventID.Run_StatusBar, arrL);
			this.PostEvent(EventID.GameManager_Call_DoorSpawn, waves[wavePlaying]);
			
		}
		else
		{
			StopCoroutine("CallNextWave");
			// CaculatorResult returns an empty list, so result_victory carries no data.
			System.Collections.ArrayList param = CaculatorResult();
            isWin = true;
            this.PostEvent(EventID.result_victory, param );
		}		
	}
	System.Collections.ArrayList CaculatorResult()
	{
		System.Collections.ArrayList arr = new System.Collections.ArrayList();
		return arr;
	}
	void CheckEndWave()
	{
		// Waves with a boss advance only on Killed_Boss; the literal string "null" marks a wave
		// without one. Deaths after the last wave has ended change nothing.
		if(wavePlaying < waveCount && waves[wavePlaying].bossid  == "null")
		{
			// The count never goes below zero, so deaths after it reaches zero leave it at zero.
			if(monsterCount > 0)
			{
				monsterCount--;
			}
			// The wave ends here only when the count is zero and StatusGameManager reports
			// isEndWave. A zero count without that flag waits.
			if(monsterCount == 0 && StatusGameManager.This.isEndWave)
			{
				wavePlaying++;
				StartCoroutine("CallNextWave");
			}
		}
	}
	void CheckEndWave_WhenEndSpawn()
	{
		// Covers a wave whose monsters are all dead by the time End_Spawn_Mons arrives, when no
		// later death would reach CheckEndWave.
		if(monsterCount == 0)
		{
			wavePlaying++;
			StartCoroutine("CallNextWave");
		}
	}
	void CallBack_Event_BossDie()
	{
		print("kill bosss");
		// Boss waves advance only here, because CheckEndWave skips any wave whose bossid is not
		// the string null.
		wavePlaying++;
		StartCoroutine("CallNextWave");
	}

	void Spawn_New_Monster()
	{
		monsterCount++;
	}

	bool tutorial()
	{
		return false;
	}

	void CallBack_Event_PauseGame()
	{
		// Timescale zero also freezes WaitForSeconds, so wave delays hold during pause.
		Time.timeScale = 0;
	}

	void CallBack_Event_RemovePauseGame()
	{
		Time.timeScale = 1;
	}
	/// <summary>
	/// Restart and next-mission both reset through the same three events in this order: new-game
	/// setup with resume, an explicit resume, then a mission reload.
	/// </summary>
	void CallBack_Event_RestartGame()
	{
		print("res");
		this.PostEvent(EventID.Create_New_Game);
		this.PostEvent(EventID.Game_Remove_Pause);
		this.PostEvent(EventID.Begin_Init_Monster);
		
	}

	void CallBack_Event_NextGame()
	{
		this.PostEvent(EventID.Create_New_Game);
		this.PostEvent(EventID.Game_Remove_Pause);
		this.PostEvent(EventID.Begin_Init_Monster);
	}
	void CallBack_Event_Init_Monster()
	{
		monsterCount = 0;
		LoadMission();
	}
	void CallBack_Event_MonsterDie(object param)
	{
		// The death parameter must be an ArrayList whose first item is a boxed int gold amount, or
		// this cast throws.
		System.Collections.ArrayList par = (System.Collections.ArrayList)param;
		this.PostEvent(EventID.Add_Gold_From_KillMonster, (int)par[0]);
	}
}
