/*
 * Drives one shared buy/equip button whose action depends on which info event arrived last: a
 * character, a shop gun or a bought gun. Each Show_Infor callback sets the two mode flags and
 * caches the matching record, and ClickBuy branches on those flags. Buying only posts
 * Show_UI_Table_Buy with an id and a kind code. Equipping or removing updates the user gun through
 * Manager, posts the item and icon refresh events, then re-posts Show_Infor_Item_Bought so this
 * button relabels itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using ObServerDispatcher;

public class Button_Buy_Ctr : MonoBehaviour {
	private int cost;

	[SerializeField]
	private Text txtCont;

	[SerializeField]
	private Button btnBuy;

	private bool isBuyCharacter;
	private bool isGunShop;

	private UserChar user_char;
	private Character static_char;
	private Gun gun_Static;
	private UserGun userGun;

	void Awake () {
		this.RegisterListener (EventID.Show_Infor_Character, (sender, param) => CallBack_Event_Show_Infor_Character(param));
		this.RegisterListener (EventID.Show_Infor_Item_Shop, (sender, param) => CallBack_Event_Show_Infor_Item_Shop(param));
		this.RegisterListener (EventID.Show_Infor_Item_Bought, (sender, param) => CallBack_Event_Show_Infor_Item_Bought(param));
	}

	/// <summary>
	/// isGunShop is left as it was, but ClickBuy tests isBuyCharacter first, so character mode
	/// still wins. The button is disabled when the user already has the character.
	/// </summary>
	void CallBack_Event_Show_Infor_Character (object param) {
		if (Singleton<Manager>.Instance.strLanguage == "vi") {
			txtCont.text = "MUA";
		}
		else {
			txtCont.text = "BUY";
		}
		isBuyCharacter = true;
		user_char = Singleton<Manager> .Instance.GetUserCharByID((string)param);
		static_char = Singleton<Manager> .Instance.GetStaticCharacterByID((string)param);
		if (user_char == null) {
			btnBuy.interactable = true;
		}
		else {
			btnBuy.interactable = false;
		}
	}

	public void ClickBuy () {
		if (isBuyCharacter) {
			SoundManager.Instance.ButtonSound();
			ArrayList ar = new ArrayList();
			ar.Add(static_char.id);
			// The payload is [id, kind]: kind 1 here for a character, 2 below for a gun, and the
			// skill button sends 3.
			ar.Add(1);	
			this.PostEvent(EventID.Show_UI_Table_Buy, ar);
		}
		else if (isGunShop) {
			SoundManager.Instance.ButtonSound();
			ArrayList ar = new ArrayList();
			ar.Add(gun_Static.id);
			ar.Add(2);	
			this.PostEvent(EventID.Show_UI_Table_Buy, ar);
		}
		else {
			SoundManager.Instance.BtnEquip();
			if (userGun.isActive == false) {
				// Equipping is allowed only while fewer than 6 guns are counted as selected; at 6
				// or more a localized bag-full message is posted instead.
				if (Text_Show_Item_Selected.This.selected < 6) {
					Singleton<Manager>.Instance.UpdateUserGun(userGun, true);
					this.PostEvent(EventID.Take_Item);
					this.PostEvent(EventID.Refresh_Icon_Item_Bought);
				}
				else {
					if (Singleton<Manager>.Instance.strLanguage == "vi") {
						this.PostEvent(EventID.Show_Popup_Messenger, "BẠN PHẢI GỠ BỎ BỚT SÚNG TRƯớC KHI TRANG Bị THÊM");
					}
					else {
						this.PostEvent(EventID.Show_Popup_Messenger, "THE BAG IS FULL, REMOVE ONE BEFORE ADDING NEW GUN");
					}
				}
			}
			else {
				// Removing is allowed only while more than 1 gun is selected, so at least one gun
				// stays equipped.
				if (Text_Show_Item_Selected.This.selected > 1) {
					Singleton<Manager>.Instance.UpdateUserGun(userGun, false);
					this.PostEvent(EventID.Remove_Item);
					this.PostEvent(EventID.Refresh_Icon_Item_Bought);
				}
				else {
					if (Singleton<Manager>.Instance.strLanguage == "vi") {
						this.PostEvent(EventID.Show_Popup_Messenger, "BẠN PHẢI TRANG BỊ TỐI THIỂU 1 KHẨU SÚNG");
					}
					else {
						this.PostEvent(EventID.Show_Popup_Messenger, "YOU MUST EQUIPPED 1 WEAPON TO PLAY");
					}
				}
			}
			// Posted after either outcome so this button's own callback reloads userGun and
			// switches the label between EQUIP and REMOVE.
			this.PostEvent(EventID.Show_Infor_Item_Bought, userGun.gunId);
		}
	}

	void CallBack_Event_Show_Infor_Item_Shop (object param) {
		isBuyCharacter = false;
		isGunShop = true;
		gun_Static = Singleton<Manager> .Instance.GetStaticGunByID ((string)param);
		if (Singleton<Manager>.Instance.strLanguage == "vi") {
			txtCont.text = "MUA";
		}
		else {
			txtCont.text = "BUY";
		}
		// Shop guns are always clickable here; no ownership check is made.
		btnBuy.interactable = true;
	}

	/// <summary>
	/// Sets the label to EQUIP for an inactive gun and REMOVE for an active one, matching the
	/// branch ClickBuy will take.
	/// </summary>
	void CallBack_Event_Show_Infor_Item_Bought (object param) {
		isBuyCharacter = false;
		isGunShop = false;
		userGun = Singleton<Manager>.Instance.GetUserGunByID ((string)param);
		print(userGun.gunId);
		if (userGun.isActive == false) {
			if (Singleton<Manager>.Instance.strLanguage == "vi") {
				txtCont.text = "TRANG BỊ";
			}
			else {
				txtCont.text = "EQUIP";
			}
		}
		else {
			if (Singleton<Manager>.Instance.strLanguage == "vi") {
				txtCont.text = "GỠ BỎ";
			}
			else {
				txtCont.text = "REMOVE";
			}
		}
	}

}
