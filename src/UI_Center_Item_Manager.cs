/*
 * Fills the centre panel of the shop with a gun's full-body image and name and its purchase
 * buttons. A shop item shows price buttons by its price type, while an owned item hides both
 * buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using ObServerDispatcher;

public class UI_Center_Item_Manager : MonoBehaviour
{
    [SerializeField]
    GameObject btnCostDiamon;
    [SerializeField]
    GameObject btnCostGold;

    [SerializeField]
    Image fullItem;

    [SerializeField]
    Text txtName;

    void Awake()
    {
        this.RegisterListener(EventID.Show_Infor_Item_Shop, (sender, param) => CallBack_Event_Show_Infor_Item_Shop(param));
        this.RegisterListener(EventID.Show_Infor_Item_Bought, (sender, param) => CallBack_Event_Show_Infor_Item_Bought(param));
    }

    void CallBack_Event_Show_Infor_Item_Shop(object param)
    {
        // The payload is a gun id string, and the sprite is loaded from Resources/FullBody under
        // that id.
        Gun gun = Singleton<Manager>.Instance.GetStaticGunByID((string)param);
        fullItem.sprite = Resources.Load<Sprite>("FullBody/" + gun.id);
        // SetNativeSize resizes the image to the sprite's own pixel size, since guns differ in
        // shape.
        fullItem.SetNativeSize();

        // Only the language code "vi" uses gunName; every other language falls back to gunName_en.
        if (Singleton<Manager>.Instance.strLanguage == "vi")
        {
            txtName.text = gun.gunName;
        }
        else
        {
            txtName.text = gun.gunName_en;
        }
       

        // Both price labels are always written, and only the visibility depends on the price type:
        // 1 shows diamonds only, 2 gold only and 3 both. Any other value leaves the buttons as the
        // previous item left them.
        if (gun.price_type == 1)
        {
            btnCostDiamon.GetComponentInChildren<Text>().text = gun.price_Diamon.ToString();
            btnCostGold.GetComponentInChildren<Text>().text = gun.price_Gold.ToString();
            btnCostDiamon.SetActive(true);
            btnCostGold.SetActive(false);
        }
        else if (gun.price_type == 2)
        {
            btnCostDiamon.GetComponentInChildren<Text>().text = gun.price_Diamon.ToString();
            btnCostGold.GetComponentInChildren<Text>().text = gun.price_Gold.ToString();
            btnCostDiamon.SetActive(false);
            btnCostGold.SetActive(true);
        }
        else if (
            gun.price_type == 3)
        {
            btnCostDiamon.GetComponentInChildren<Text>().text = gun.price_Diamon.ToString();
            btnCostGold.GetComponentInChildren<Text>().text = gun.price_Gold.ToString();
            btnCostDiamon.SetActive(true);
            btnCostGold.SetActive(true);
        }
    }

    void CallBack_Event_Show_Infor_Item_Bought(object param)
    {
        // Owned items cannot be bought again, so both price buttons are hidden before the item is
        // shown.
        btnCostDiamon.SetActive(false);
        btnCostGold.SetActive(false);
        Gun gun = Singleton<Manager>.Instance.GetStaticGunByID((string)param);
        fullItem.sprite = Resources.Load<Sprite>("FullBody/" + gun.id);
        fullItem.SetNativeSize();

        if (Singleton<Manager>.Instance.strLanguage == "vi")
        {
            txtName.text = gun.gunName;
        }
        else
        {
            txtName.text = gun.gunName_en;
        }
    }
}
