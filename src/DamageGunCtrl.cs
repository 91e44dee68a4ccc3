/*
 * Shows the attack value of the announced gun's bullet, for both shop and bought guns, as a number
 * and as a fill bar scaled by maxValue.
 */
using UnityEngine;
using UnityEngine.UI;
using ObServerDispatcher;

public class DamageGunCtrl : MonoBehaviour {

	[SerializeField]
	private Image imgFill;

	[SerializeField]
	private Text txtValue;

	[SerializeField]
	private int maxValue;

	System.Action<Component, object> ev;
	System.Action<Component, object> ev_Bought;

	void Awake () {
		ev = (sender, param) => Callback_Event_Show_Infor_Item(param);
		ev_Bought = (sender, param) => Callback_Event_Show_Infor_Item(param);
		this.RegisterListener(EventID.Show_Infor_Item_Shop, ev);
		this.RegisterListener(EventID.Show_Infor_Item_Bought, ev_Bought);
	}

	void Callback_Event_Show_Infor_Item (object param) {
		Gun gun = Singleton<Manager>.Instance.GetStaticGunByID((string)param);
		Bullet bullet = Singleton<Manager>.Instance.GetBulletByID(gun.bullet_id);
		int damge = bullet.atk;
		txtValue.text = damge.ToString();
		// For example, atk 25 with maxValue 50 gives 0.5; the float casts avoid integer division,
		// which would give 0.
		float fill = (float)damge/(float)maxValue;
		imgFill.fillAmount = fill;
	}

}
