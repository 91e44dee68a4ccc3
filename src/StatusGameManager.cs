/*
 * Drives the wave progress bar from dispatcher events. Wave info sets the wave count, the stage
 * label and the divider flags. Each status-bar event jumps the bar to the start of the current
 * wave's segment and starts Run, which fills it in 0.1 s ticks up to the segment end and then
 * posts End_Spawn_Mons. The freeze skill pauses the ticks and its end resumes them. The first
 * instance becomes This, and any later one destroys its own object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class StatusGameManager : MonoBehaviour {
	public static StatusGameManager This;
	private int Wave_Count ;
	private int waveing;
	private int timeWave;

	[SerializeField]
	private GameObject flag1, flag2, flag3, flag4, flag5;
	[SerializeField]
	private Image imgBar;
	[SerializeField]
	private Image imgAvataBoss;
	[SerializeField]
	private Text txtNameWave;

	private bool isFreeze;
	public bool isEndGame,isEndWave;
	void Awake()
	{
		ObServerDispatcher.ObDispatcherExtension.RegisterListener( this,EventID.Set_Wave_Infor,delegate(Component sender,object param)
		{
				CallBack_Event_SetCounInfor (param);
		});
		ObServerDispatcher.ObDispatcherExtension.RegisterListener (this, EventID.Run_StatusBar, delegate(Component sender, object param) {
			CallBack_Event_RunStatusBar (param);
		});

		ObServerDispatcher.ObDispatcherExtension.RegisterListener(this,EventID.Create_New_Game,delegate(Component sender,object param){
			CallBackEvent_NewGame(); 
		});

		ObServerDispatcher.ObDispatcherExtension.RegisterListener(this,EventID.Run_Skill_Freeze,delegate (Component sender,object param)
		{
			CallBack_Event_Take_Skill_Freeze();
		});
		ObServerDispatcher.ObDispatcherExtension.RegisterListener(this,EventID.End_Skill_Freeze,delegate(Component sender,object param){
			CallBack_Event_Remove_Skill_Freeze();
		});
		ObServerDispatcher.ObDispatcherExtension.RegisterListener (this, EventID.Call_New_Wave, delegate(Component sender, object param) {
			isEndWave = false;
		});
		if (This!=null)
		{
			Destroy (this.gameObject);
		}else{
			This = this;
		}
		
	}

	/// <summary>
	/// Flags are parked at (-50, 25) and hidden until wave info places them; the boss icon is
	/// loaded from Resources under Icon/Boss/ plus the current mission's boss_id.
	/// </summary>
	private void CallBackEvent_NewGame()
	{
		imgBar.fillAmount = 0;

		flag1.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-50, 25);
		flag2.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-50, 25);
		flag3.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-50, 25);
		flag4.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-50, 25);
		flag5.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-50, 25);

		flag1.GetComponent<Image> ().enabled = false;
		flag2.GetComponent<Image> ().enabled = false;
		flag3.GetComponent<Image> ().enabled = false;
		flag4.GetComponent<Image> ().enabled = false;
		flag5.GetComponent<Image> ().enabled = false;
		isEndGame = false;
		imgAvataBoss.sprite = Resources.Load<Sprite> ("Icon/Boss/"+Singleton<Manager>.Instance.curentMission.boss_id);
	}
	void CallBack_Event_SetCounInfor (object param)
	{
		// The payload is an ArrayList of [wave count as int, stage label shown after "Stage "].
		ArrayList _arr = (ArrayList)param;
		Wave_Count = (int)_arr [0];
		txtNameWave.text="Stage "+_arr[1].ToString();
		// With n waves, n - 1 flags mark the segment boundaries across a 320-unit span, so 3 waves
		// put flags at 106 and 213. One wave needs no flag, flag5 is never shown here, and counts
		// above 5 leave the flags as they were.
		if (Wave_Count==1) {
		}else if (Wave_Count==2) {

			flag1.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (160, 25);
			flag1.GetComponent<Image> ().enabled = true;

		} else if (Wave_Count==3) {
			flag1.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (106, 25);
			flag1.GetComponent<Image> ().enabled = true;

			flag2.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (213, 25);
			flag2.GetComponent<Image> ().enabled = true;
		} else if (Wave_Count==4) {
			flag1.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (80, 25);
			flag1.GetComponent<Image> ().enabled = true;

			flag2.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (160, 25);
			flag2.GetComponent<Image> ().enabled = true;

			flag3.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (240, 25);
			flag3.GetComponent<Image> ().enabled = true;
		} else if (Wave_Count==5) {
			flag1.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (64, 25);
			flag1.GetComponent<Image> ().enabled = true;

			flag2.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (128, 25);
			flag2.GetComponent<Image> ().enabled = true;

			flag3.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (192, 25);
			flag3.GetComponent<Image> ().enabled = true;

			flag4.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (256, 25);
			flag4.GetComponent<Image> ().enabled = true;
		}

	}



	void CallBack_Event_RunStatusBar (object param)
	{
		// The payload is [index of the wave now starting, its duration in milliseconds]; the bar
		// jumps to index / Wave_Count, so index 2 of 4 gives 0.5.
		ArrayList _arr = (ArrayList)param;
		imgBar.fillAmount = (int)_arr [0] * 1f / Wave_Count;
		// The fill target is one segment past the index, which is the end of this wave's segment.
		waveing =(int)_arr[0]+1;
		// Integer division drops the remainder: 2500 ms becomes 2 s.
		timeWave=(int)_arr[1]/1000;
		Run ();
	}

	void Run()
	{
		// While frozen the bar waits; the end of the freeze starts it again.
		if (isFreeze) {
			return;
		}
		// Checked before each tick's increment, so isEndGame turns true on the first tick that
		// starts at 95 percent or more.
		if (imgBar.fillAmount >= 0.95f) {
			isEndGame = true;
		}
		if (imgBar.fillAmount < ((float)waveing*1f/Wave_Count)) {
			// Each tick adds one segment spread over timeWave seconds of 0.1 s ticks: 4 waves and
			// 10 s add 0.0025, so the 0.25 segment takes 100 ticks, about 10 s.
			imgBar.fillAmount +=1f / Wave_Count/timeWave*0.1f;
			Invoke ("Run",0.1f);
		} else {
			isEndWave = true;
			ObServerDispatcher.ObDispatcherExtension.PostEvent (this, EventID.End_Spawn_Mons);
		}

	}
	void CallBack_Event_Take_Skill_Freeze()
	{
		isFreeze = true;
		// Cancelling the pending tick halts the fill at its current value.
		CancelInvoke ("Run");
	}
	/// <summary>
	/// Restarts the tick loop 0.1 s after the freeze ends, unless the wave's bar had already
	/// finished.
	/// </summary>
	void CallBack_Event_Remove_Skill_Freeze()
	{
		if (isFreeze && !isEndWave) {
			Invoke ("Run",0.1f);
		}
		isFreeze = false;
	}
}
