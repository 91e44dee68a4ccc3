/*
 * Shows a gun's speed as a number and as a fill bar whenever a shop item or a bought item is
 * shown. Both events carry the gun id string and share one handler, which looks the gun up through
 * the Manager singleton.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeedGunCtrl : MonoBehaviour {

	[SerializeField]
	private Image imgFill;
	[SerializeField]
	private Text txtValue;
	[SerializeField]
	private int maxValue;

	private System.Action<Component ,object>ev,ev_Bought;

	void Awake()
	{
		
		ev = delegate(Component sender, object param)
		{
			Callback_Event_Show_Infor_Item(param);

		};

		ev_Bought = delegate(Component sender, object param)
		{
			Callback_Event_Show_Infor_Item(param);

		};
		ObServerDispatcher.ObDispatcherExtension.RegisterListener(this, EventID.Show_Infor_Item_Shop,ev);
		ObServerDispatcher.ObDispatcherExtension.RegisterListener(this, EventID.Show_Infor_Item_Bought,ev_Bought);
	}

	private void Callback_Event_Show_Infor_Item(object param)
	{
		Gun gun1 = Singleton<Manager> .Instance.GetStaticGunByID((string)param);
		int value = gun1.speed;
		txtValue.text = value.ToString();

		// Float division keeps the fraction: speed 30 with maxValue 60 fills half the bar.
		float a = (float)value/ (float)maxValue;
		imgFill.fillAmount = a;
	}
}
