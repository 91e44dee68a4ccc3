/*
 * Shows the player's gold from the profile in Awake and again on each Refresh_Gold event.
 */
using UnityEngine;
using UnityEngine.UI;
using ObServerDispatcher;

public class GoldCtrl : MonoBehaviour {
	
	[SerializeField]
	private Text txtGold;

	private int gold;

	void Awake () {
		txtGold.text = Singleton<Manager>.Instance.playerProfile.gold.ToString();
		this.RegisterListener(EventID.Refresh_Gold, (sender, param) => Refresh());
	}

	void Refresh () {
		txtGold.text = Singleton<Manager>.Instance.playerProfile.gold.ToString();
	}

}
