/*
 * Shows a gun's bullet aoe value as text and as a fill bar when a shop item or a bought item is
 * selected. Both events go to the same handler, which takes the gun id as the event parameter.
 */
using ObServerDispatcher;
using UnityEngine;
using UnityEngine.UI;

public class AoeBoomCtrl : MonoBehaviour
{

    [SerializeField]
    private Image imgFill;
    [SerializeField]
    private Text txtValue;
    [SerializeField]
    private int maxValue;
    System.Action<Component, object> ev;
    System.Action<Component, object> ev_Bought;


    void Awake()
    {
        ev = (sender, param) => Callback_Event_Show_Infor_Item(param);
        ev_Bought = (sender, param) => Callback_Event_Show_Infor_Item(param);
        this.RegisterListener(EventID.Show_Infor_Item_Shop, ev);
        this.RegisterListener(EventID.Show_Infor_Item_Bought, ev_Bought);

    }
    private void Callback_Event_Show_Infor_Item(object param)
    {
        Gun gun = Manager.Instance.GetStaticGunByID((string)param);
        Bullet bullet = Manager.Instance.GetBulletByID(gun.bullet_id);
        int value = bullet.aoe;
        txtValue.text = value.ToString();
        // The fill is aoe as a fraction of maxValue; for example, aoe 30 with maxValue 120 gives
        // 0.25.
        float percent = (float)value / (float)maxValue;
        imgFill.fillAmount = percent;
    }
}
