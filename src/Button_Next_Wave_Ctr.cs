/*
 * On click, posts Create_Next_Wave_Game with no payload.
 */
using UnityEngine;
using ObServerDispatcher;

public class Button_Next_Wave_Ctr : MonoBehaviour {

	public void Click () {
		this.PostEvent(EventID.Create_Next_Wave_Game);
	}

}
