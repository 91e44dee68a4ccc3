/*
 * Shows the rank of a gun's bullet as a number and as a fraction of maxValue on a fill image. Shop
 * and bought item events share one handler, each passing a gun id.
 */
using UnityEngine;
using UnityEngine.UI;
using ObServerDispatcher;
public class RankGunCtrl : MonoBehaviour {

    [SerializeField]
    Image imgFill;

    [SerializeField]
    Text txtValue;

    [SerializeField]
    int maxValue;

    System.Action<Component, object> ev;
    System.Action<Component, object> ev_Bought;

    void Awake()
    {
        ev = (sender, param) => Callback_Event_Show_Infor_Item(param);
        ev_Bought = (sender, param) => Callback_Event_Show_Infor_Item(param);
        this.RegisterListener(EventID.Show_Infor_Item_Shop, ev);
        this.RegisterListener(EventID.Show_Infor_Item_Bought, ev_Bought);
    }

    void Callback_Event_Show_Infor_Item(object param)
    {
        Gun gun = Singleton<Manager>.Instance.GetStaticGunByID((string)param);

        Bullet bullet = Singleton<Manager>.Instance.GetBulletByID(gun.bullet_id);

        int rank = bullet.rank;

        txtValue.text = rank.ToString();

        // Example: rank 3 with maxValue 5 fills 0.6; maxValue 0 gives Infinity or NaN instead of
        // an exception.
        float fill = (float)rank / (float)maxValue;

        imgFill.fillAmount = fill;
    }
}
