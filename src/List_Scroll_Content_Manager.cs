/*
 * Builds the gun list under paren for either the shop view or the owned-guns view. Both callbacks
 * first call Remove_Lister on each existing child that has a shop or bought controller. They then
 * instantiate one new child per gun and give it that gun's id. The gun lists are read from the
 * manager in Start, so the callbacks depend on Start having run, even though they are registered
 * in Awake.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;
using ObServerDispatcher;

public class List_Scroll_Content_Manager : MonoBehaviour {
    [SerializeField]
    GameObject child_shop,child_bought;
    [SerializeField]
    Transform paren;
    JSONNode json;

    /// <summary>
    /// Static data of every gun, read once in Start; the shop view iterates it in this order.
    /// </summary>
    List<Gun> list_Static_Gun;
    List<UserGun> list_User_Gun;
    void Awake () {
        this.RegisterListener(EventID.Show_List_Item_Shop, (sender, param) => CallBack_Event_Show_List_Item_Shop());
        this.RegisterListener(EventID.Show_List_Item_Bought, (sender, param) => CallBack_Event_Show_List_Item_Bought());
    }

    void Start() {
        this.list_Static_Gun = Singleton<Manager>.Instance.guns;
        this.list_User_Gun = Singleton<Manager>.Instance.playerProfile.userGuns;
    }

    #region CALLBACK
    void CallBack_Event_Show_List_Item_Shop()
    {
        foreach (Transform tr in paren)
        {
            Child_List_Gun_Bought_Ctr chl1 = tr.gameObject.GetComponent<Child_List_Gun_Bought_Ctr>();
            Child_List_Gun_Shop_Ctrl chl2 = tr.gameObject.GetComponent<Child_List_Gun_Shop_Ctrl>();

            if (chl1 != null)
            {
                chl1.Remove_Lister();
            }

            if (chl2 != null)
            {
                chl2.Remove_Lister();
            }
        }

        // i counts only the entries actually created, so Show is called on the first gun put up
        // for sale, not on the first gun in the list.
        int i = 0;
        foreach (Gun gun in list_Static_Gun)
        {
            // A gun is offered only when the player does not own it, and supergun is never
            // offered.
            if (Singleton<Manager>.Instance.GetUserGunByID(gun.id) == null && gun.id != "supergun")
            {

                GameObject go = Instantiate(child_shop) as GameObject;
                // Passing false to SetParent keeps the prefab's local layout instead of its world
                // position.
                go.transform.SetParent(paren, false);
                Child_List_Gun_Shop_Ctrl chdl=go.GetComponent<Child_List_Gun_Shop_Ctrl>();
                chdl.Init(gun.id);
                if (i == 0)
                {
                    chdl.Show();
                    
                    print("gun");
                }
                i++;
            }
            else {
                
            }
        }
    }

    void CallBack_Event_Show_List_Item_Bought() {
        foreach (Transform tr in paren)
        {
            Child_List_Gun_Bought_Ctr chl1 = tr.gameObject.GetComponent<Child_List_Gun_Bought_Ctr>();
            Child_List_Gun_Shop_Ctrl chl2 = tr.gameObject.GetComponent<Child_List_Gun_Shop_Ctrl>();

            if (chl1!=null)
            {
                chl1.Remove_Lister();
            }

            if (chl2 != null)
            {
                chl2.Remove_Lister();
            }
        }

        // One bought entry is created for each gun in the profile, in profile order.
        foreach (UserGun gun in list_User_Gun)
        {
            GameObject go = Instantiate(child_bought) as GameObject;
            go.transform.SetParent(paren, false);
            Child_List_Gun_Bought_Ctr chdl = go.GetComponent<Child_List_Gun_Bought_Ctr>();
            chdl.Init(gun.gunId);
        }
    }

    #endregion


    #region FUNCTION
    /// <summary>
    /// Every child under paren must have a Child_List_Gun_Bought_Ctr. On a shop child, GetComponent
    /// returns null and the access throws.
    /// </summary>
    public void SelectedChild()
    {
        foreach (Transform tr in paren)
        {
            tr.gameObject.GetComponent<Child_List_Gun_Bought_Ctr>().active.enabled = false;
        }
    }

    #endregion
}
