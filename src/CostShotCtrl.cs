/*
 * Shows the bullet cost of whichever gun the shop or bought list last announced, both as a number
 * and as a fill bar.
 */
using UnityEngine;
using UnityEngine.UI;
using ObServerDispatcher;

public class CostShotCtrl : MonoBehaviour {

	[SerializeField]
	private Image imgFill;

	[SerializeField]
	private Text txtValue;

	[SerializeField]
	private int maxValue;

	System.Action<Component, object> ev_Shop;
	System.Action<Component, object> ev_Bought;

	void Awake () {
		ev_Shop = (sender, param) => Callback_Event_Show_Infor_Item(param);
		ev_Bought = (sender, param) => Callback_Event_Show_Infor_Item(param);
		this.RegisterListener(EventID.Show_Infor_Item_Shop, ev_Shop);
		this.RegisterListener(EventID.Show_Infor_Item_Bought, ev_Bought);
	}

	void Callback_Event_Show_Infor_Item (object param) {
		Gun gun = Singleton<Manager>.Instance.GetStaticGunByID((string)param);
		Bullet bullet = Singleton<Manager>.Instance.GetBulletByID(gun.bullet_id);
		int cost = bullet.cost;
		txtValue.text = cost.ToString();
		// For example, cost 30 with maxValue 100 gives 0.3; Image.fillAmount clamps to 0..1, so
		// costs above maxValue show a full bar.
		float fill = (float)cost/(float)maxValue;
		imgFill.fillAmount = fill;
	}

}
