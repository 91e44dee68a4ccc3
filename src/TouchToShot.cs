/*
 * Turns single-finger touches into aiming and shooting events. While not paused, a touch that
 * begins or moves posts Character_Turn with its world position, and a touch that ends or is
 * canceled posts End_Shot. Game_Set_Pause and Game_Remove_Pause toggle the pause flag, which
 * matters because Update keeps running when timeScale is zero.
 */
using UnityEngine;
using System.Collections;
using ObServerDispatcher;

public class TouchToShot : MonoBehaviour,Attack 
{
	//******************************
	// Khai báo Biến
	//******************************
	Vector2 positionMouse;
	Vector2 positionTouch;
	[SerializeField]
	GameObject[] bullets;
	bool isPause;
	float lastTime;

	System.Collections.ArrayList arrList;


	//******************************
	// Khởi tạo
	//******************************
	void Start()
	{
		this.RegisterListener(EventID.Game_Set_Pause, (sender, parm) => CallBack_EventPause());
		this.RegisterListener(EventID.Game_Remove_Pause, (sender, parm) => CallBack_EventRemovePause());
		lastTime = Time.time;
		arrList = new System.Collections.ArrayList();
	}


	//******************************
	// Update tính theo khung hình
	// Tính input 
	//******************************
	void Update () 
	{
		if(!isPause)
		{
			// With two or more fingers nothing is posted, so no End_Shot is sent when one of them
			// lifts. A stationary touch also posts nothing.
			if(Input.touchCount == 1)
			{
				Touch touch = Input.GetTouch(0);
				switch (touch.phase){
					case TouchPhase.Began:
						// ScreenToWorldPoint gives a Vector3, and assigning it to a Vector2 drops
						// z. Camera.main needs a camera tagged MainCamera.
						positionTouch = Camera.main.ScreenToWorldPoint(touch.position);
						lastTime = Time.time;
						TouchToAttack(positionTouch);
						break;
					case TouchPhase.Moved:
						positionTouch = Camera.main.ScreenToWorldPoint(touch.position);
						lastTime = Time.time;
						TouchToAttack(positionTouch);
						break;
					// A touch the system cancels ends the shot like a lifted finger.
					case TouchPhase.Canceled:
					case TouchPhase.Ended:
						EndAttack();
						break;
				}
			}
		}
		
	}

	//******************************
	// Hiện thực
	//******************************
	public void TouchToAttack(object _value)
	{
		// The position arrives boxed as an object holding a Vector2.
		this.PostEvent(EventID.Character_Turn, _value);
	}
	private void EndAttack()
	{
		this.PostEvent(EventID.End_Shot);
	}
	




	///******************************
	////Callback
	//******************************/
	private void CallBack_EventPause()
	{
		isPause = true;
	}
	private void CallBack_EventRemovePause()
	{
		print("falsse");
		isPause = false;
	}





}
