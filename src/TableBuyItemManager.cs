/*
 * Runs a purchase panel. A Show_UI_Table_Buy event carries an item id and a type code; the panel
 * then fills the icon, text and price labels and ties the gold and diamond buttons to buy closures
 * for that one item. A click checks the player's balance through Manager, spends it, updates the
 * owned item or stat, posts a refresh event and hides the panel. If the balance is too low, a
 * confirm box offers the money shop instead. Listeners are cleared on every show and on Remove, so
 * only the latest item's handlers stay attached.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using ObServerDispatcher;

public class TableBuyItemManager : MonoBehaviour
{
	#region members
	/// <summary>
	/// Root object of the panel. Each Show method activates it as its last step, and a successful
	/// purchase or Remove hides it again.
	/// </summary>
	[SerializeField]
	private GameObject cont ;
	[SerializeField]
	private Button btnGold;
	[SerializeField]
	private Button btnDiamon;
	[SerializeField]
	private Image iconItem;
	[SerializeField]
	private Text desc;
	#endregion
	System.Action<Component,object> action;
	// Use this for initialization
	void Awake () {
		// Adapts the show callback to the (sender, param) shape the dispatcher expects. The sender
		// is ignored and only the payload is forwarded.
		action=(Component sender ,object param)=> {
			this.CallBack_Event_Show_UI_Table_Buy(param);		
		};
		this.RegisterListener(EventID.Show_UI_Table_Buy,action);

	}
	/// <summary>
	/// The payload must be an ArrayList with the item id string at index 0 and a boxed int type
	/// code at index 1: 1 character, 2 gun, 3 skill, 4 health upgrade, 5 armor upgrade, 6 attack
	/// upgrade. Any other code shows nothing, but both buttons are still cleared. A payload of
	/// another type throws InvalidCastException.
	/// </summary>
	void CallBack_Event_Show_UI_Table_Buy(object param){
		// Each Show method adds fresh click listeners. Without clearing first, the previous item's
		// closures would still run, and one click would buy several items.
		btnDiamon.onClick.RemoveAllListeners ();
		btnGold.onClick.RemoveAllListeners ();
		System.Collections.ArrayList list =  (System.Collections.ArrayList)param;
		switch((int) list[1]){
		case 1: 
			ShowBuyCharacter((string)list[0]);
			break;
		case 2: 
			ShowBuyGun((string)list[0]);
			break;
		case 3: 
			ShowBuySkill((string)list[0]);
			break;
		case 4:
			ShowBuyBuffHealth((string)list[0]);
			break;
		case 5:
			ShowBuyBuffArmo((string)list[0]);
			break;
		case 6:
			ShowBuyBuffAtk((string)list[0]);
			break;
        }
    }
    /// <summary>
    /// Shows a character for sale with its name only and no description. When strLanguage is "vi"
    /// the Vietnamese name is used; any other value falls back to the English name.
    /// </summary>
    void ShowBuyCharacter(string id){
		Character staticChar = Manager.Instance.GetStaticCharacterByID (id);

		iconItem.sprite =Resources.Load<Sprite>("Icon/" + staticChar.id);
		string _desc = string.Empty;
		if (Manager.Instance.strLanguage == "vi") {
			_desc += staticChar.charName;

		} else {
			_desc +=staticChar.charName_en;	

		}
		desc.text = _desc;
		// price_type picks the currencies offered: 1 shows only the diamond button, 2 only the
		// gold button, and any other value both. Both labels are filled in every case, so a hidden
		// button still carries the right price.
		int st = staticChar.price_type;
		btnGold.GetComponentInChildren<Text> ().text = staticChar.price_gold.ToString ();
		btnDiamon.GetComponentInChildren<Text> ().text = staticChar.price_diamon.ToString ();
		switch (st) {
		case 1:
			btnGold.gameObject.SetActive (false);
			btnDiamon.gameObject.SetActive(true);
			break;
		case 2:
			btnDiamon.gameObject.SetActive (false);
			btnGold.gameObject.SetActive(true);
			break;
		default:
			btnDiamon.gameObject.SetActive(true);
			btnGold.gameObject.SetActive(true);
			break;
		}

		// The closure captures staticChar, so a click buys the character shown when the panel
		// opened.
		btnDiamon.onClick.AddListener(() => {
			SoundManager.Instance.BtnBuyGun1Sound();
			// The balance is checked before anything is spent. On success the cost is deducted,
			// the character is recorded as owned, two refresh events go out and the panel closes,
			// in that order.
			if (CheckDiamon(staticChar.price_diamon)) {
				Manager.Instance.UseDiamond(staticChar.price_diamon);
                Manager.Instance.UpdateCharater(staticChar, false);
				// event oke
				this.PostEvent(EventID.Buy_Character_Done,staticChar.id);
				this.PostEvent(EventID.Show_Infor_Character,staticChar.id);
                cont.SetActive (false);
			}else {
				// With too few diamonds the panel stays open and a confirm box offers the money
				// shop. Cancel only logs.
				System.Action<MessageBoxCallBack> action = (MessageBoxCallBack) =>
				{
					if(MessageBoxCallBack == MessageBoxCallBack.OK)
					{
						MoneyShop.instance.OpenMoneyShop();

					}else{
						print("close"); 
					}
				};
				if (Manager.Instance.strLanguage == "vi") {
					MessageBox.instance.Show("THÔNG BÁO", "NẠP THÊM KIM CƯƠNG", MessageBoxType.OK_CANCEL, action);
				} else {
					MessageBox.instance.Show("NOTIFICATION", "NOT ENOUGH DIAMONS, WOULD YOU LIKE SOME MORE?", MessageBoxType.OK_CANCEL, action);
				}

			}

		});

		btnGold.onClick.AddListener (()=>{
			SoundManager.Instance.BtnBuyGun1Sound();
			if(CheckGold(staticChar.price_gold)){
				Manager.Instance.UseGold(staticChar.price_gold);
                Manager.Instance.UpdateCharater(staticChar, false);
				// event oke
				this.PostEvent(EventID.Buy_Character_Done,staticChar.id);
				this.PostEvent(EventID.Show_Infor_Character,staticChar.id);
                cont.SetActive(false);
			}
			else{
				// Unlike the diamond branch, Cancel does nothing here.
				System.Action<MessageBoxCallBack> action = (MessageBoxCallBack) =>
				{
					if(MessageBoxCallBack == MessageBoxCallBack.OK)
					{
						MoneyShop.instance.OpenMoneyShop();

					}
				};
				if (Manager.Instance.strLanguage == "vi") {
					MessageBox.instance.Show("THÔNG BÁO", "KHÔNG ĐỦ VÀNG,BẠN CÓ MUỐN ĐỔI KIM CƯƠNG SANG VÀNG?", MessageBoxType.OK_CANCEL, action);
				} else {
					MessageBox.instance.Show("NOTIFICATION", "NOT ENOUGH GOLD, DO YOU WANT TO EXCHANGE DIAMONDS FOR GOLD ?", MessageBoxType.OK_CANCEL, action);
				}

			}
		});
		cont.SetActive (true);
	}
	/// <summary>
	/// Follows the same flow as ShowBuyCharacter. The description adds the gun's text on a new
	/// line, and a purchase posts Show_List_Item_Shop to refresh the list.
	/// </summary>
	void ShowBuyGun(string id){
		Gun gun = Manager.Instance.GetStaticGunByID (id);

		iconItem.sprite =Resources.Load<Sprite>("Icon/" + gun.id);
		string _desc = string.Empty;
		if (Manager.Instance.strLanguage == "vi") {
			_desc += gun.gunName;
			_desc += " \n " + gun.desc;
		} else {
			_desc +=gun.gunName_en;	
			_desc += " \n " + gun.desc_en;
		}
		desc.text = _desc;
		int st = gun.price_type;
		btnGold.GetComponentInChildren<Text> ().text = gun.price_Gold .ToString();
		btnDiamon.GetComponentInChildren<Text> ().text = gun.price_Diamon.ToString();
		switch (st) {
		case 1:
			btnGold.gameObject.SetActive (false);
			btnDiamon.gameObject.SetActive(true);
			break;
		case 2:
			btnDiamon.gameObject.SetActive (false);
			btnGold.gameObject.SetActive(true);

			break;
		default:
			btnDiamon.gameObject.SetActive(true);
			btnGold.gameObject.SetActive(true);

			break;
		}
		btnDiamon.onClick.AddListener(()=>{
			SoundManager.Instance.BtnBuyGun1Sound();
			if (CheckDiamon(gun.price_Diamon)) {
				Manager.Instance.UseDiamond(gun.price_Diamon);
				Manager.Instance.UpdateGun(gun,false);
				// event oke
				this.PostEvent(EventID.Show_List_Item_Shop);
                cont.SetActive (false);
			}else {
				System.Action<MessageBoxCallBack> action = (MessageBoxCallBack) =>
				{
					if(MessageBoxCallBack == MessageBoxCallBack.OK)
					{
						MoneyShop.instance.OpenMoneyShop();

					}else{
						print("close"); 
					}
				};
				if (Manager.Instance.strLanguage == "vi") {
					MessageBox.instance.Show("THÔNG BÁO", "NẠP THÊM KIM CƯƠNG", MessageBoxType.OK_CANCEL, action);
				} else {
					MessageBox.instance.Show("NOTIFICATION", "NOT ENOUGH DIAMONDS,WOULD YOU LIKE SOME MORE ?", MessageBoxType.OK_CANCEL, action);
				}

			}
		});
		btnGold.onClick.AddListener (()=>{
			SoundManager.Instance.BtnBuyGun1Sound();
			if(CheckGold(gun.price_Gold)){
				Manager.Instance.UseGold(gun.price_Gold);
				Manager.Instance.UpdateGun(gun,false);
				// event oke
				this.PostEvent(EventID.Show_List_Item_Shop);
                cont.SetActive (false);
			}
			else{
				System.Action<MessageBoxCallBack> action = (MessageBoxCallBack) =>
				{
					if(MessageBoxCallBack == MessageBoxCallBack.OK)
					{
						MoneyShop.instance.OpenMoneyShop();

					}
				};
				if (Manager.Instance.strLanguage == "vi") {
					MessageBox.instance.Show("THÔNG BÁO", "KHÔNG ĐỦ VÀNG,BẠN CÓ MUỐN ĐỔI KIM CƯƠNG SANG VÀNG?", MessageBoxType.OK_CANCEL, action);
				} else {
					MessageBox.instance.Show("NOTIFICATION", "NOT ENOUGH GOLD, DO YOU WANT TO EXCHANGE DIAMONDS FOR GOLD ?", MessageBoxType.OK_CANCEL, action);
				}

			}
		});
		cont.SetActive (true);
	}
	/// <summary>
	/// Skill icons load from Icon/Skill/ rather than Icon/. A purchase grants the skill through
	/// UpdateUserSkill(id, 1) and posts Show_UI_Character.
	/// </summary>
	void ShowBuySkill(string id){
		Skill skill = Manager.Instance.GetStaticSkillByID (id);

		iconItem.sprite =Resources.Load<Sprite>("Icon/Skill/" + skill.id);
		string _desc = string.Empty;
		if (Manager.Instance.strLanguage == "vi") {
			_desc += skill.skillName ;
			_desc +=" \n " +  skill.desc ;

		} else {
			_desc +=skill.skillName_en ;	
			_desc += " \n " + skill.desc_en;

		}
		desc.text = _desc;
		int st = skill.price_type;
		btnGold.GetComponentInChildren<Text> ().text = skill.price_Gold .ToString();
		btnDiamon.GetComponentInChildren<Text> ().text = skill.price_Diamon.ToString();
		switch (st) {
		case 1:
			btnGold.gameObject.SetActive (false);
			btnDiamon.gameObject.SetActive(true);
			break;
		case 2:
			btnDiamon.gameObject.SetActive (false);
			btnGold.gameObject.SetActive(true);
			break;
		default:
			btnDiamon.gameObject.SetActive(true);
			btnGold.gameObject.SetActive(true);
			break;
		}

		btnDiamon.onClick.AddListener(()=>{
			SoundManager.Instance.BtnBuyGun1Sound();
			if (CheckDiamon(skill.price_Diamon)) {
				Manager.Instance.UseDiamond(skill.price_Diamon);
				Manager.Instance.UpdateUserSkill(skill.id,1);
				// event oke
				this.PostEvent(EventID.Show_UI_Character);
                cont.SetActive (false);
			}else {
				System.Action<MessageBoxCallBack> action = (MessageBoxCallBack) =>
				{
					if(MessageBoxCallBack == MessageBoxCallBack.OK)
					{
						MoneyShop.instance.OpenMoneyShop();

					}else{
						print("close"); 
					}
				};
				if (Manager.Instance.strLanguage == "vi") {
					MessageBox.instance.Show("THÔNG BÁO", "NẠP THÊM KIM CƯƠNG", MessageBoxType.OK_CANCEL, action);
				} else {
					MessageBox.instance.Show("NOTIFICATION", "NOT ENOUGH DIAMONDS,WOULD YOU LIKE SOME MORE ?", MessageBoxType.OK_CANCEL, action);
				}

			}
		});
		btnGold.onClick.AddListener (()=>{
			SoundManager.Instance.BtnBuyGun1Sound();
			if(CheckGold(skill.price_Gold)){
				Manager.Instance.UseGold(skill.price_Gold);
				Manager.Instance.UpdateUserSkill(skill.id,1);
				// event oke
				this.PostEvent(EventID.Show_UI_Character);
                cont.SetActive (false);
			}
			else{
				System.Action<MessageBoxCallBack> action = (MessageBoxCallBack) =>
				{
					if(MessageBoxCallBack == MessageBoxCallBack.OK)
					{
						MoneyShop.instance.OpenMoneyShop();

					}
				};
				if (Manager.Instance.strLanguage == "vi") {
					MessageBox.instance.Show("THÔNG BÁO", "KHÔNG ĐỦ VÀNG,BẠN CÓ MUỐN ĐỔI KIM CƯƠNG SANG VÀNG ?", MessageBoxType.OK_CANCEL, action);
				} else {
					MessageBox.instance.Show("NOTIFICATION", "NOT ENOUGH GOLD, DO YOU WANT TO EXCHANGE DIAMONDS FOR GOLD ?", MessageBoxType.OK_CANCEL, action);
				}

			}
		});
		cont.SetActive (true);
	}

	/// <summary>
	/// Stat upgrades compare the player's own copy of a character (UserChar) with its base stats.
	/// They are priced only in diamonds, so the gold button is hidden.
	/// </summary>
	void ShowBuyBuffHealth(string id){
		UserChar userChar = Manager.Instance.GetUserCharByID (id);
		Character staticChar = Manager.Instance.GetStaticCharacterByID (id);

		string _desc = string.Empty;
		if (Manager.Instance.strLanguage == "vi") {
			_desc += "Tăng cường chỉ số thể lực";
		} else {
			_desc += "UPGRADE STRENGTH";
		}
		desc.text = _desc;
		iconItem.sprite =Resources.Load<Sprite>("Icon/" +staticChar.id );
		int hpStatic =staticChar.health;
		int hpUser = userChar.health; 
		// subtraction
		int subTotal =  (hpUser - hpStatic)/ staticChar.value_buff_hp;
		// Each level costs 20 more diamonds than the last: with no prior upgrades the price is 20,
		// and with 2 prior it is (2+1)*20 = 60.
		int price = (subTotal+1)*20;
		btnDiamon.GetComponentInChildren<Text> ().text = price.ToString();
		btnGold.gameObject.SetActive (false);
		btnDiamon.gameObject.SetActive(true);

		// price is captured when the panel is shown. A purchase closes the panel, so the next
		// level's cost is worked out again on the next show.
		btnDiamon.onClick.AddListener(()=>{
			SoundManager.Instance.BtnBuyGun1Sound();
			if (CheckDiamon(price)) {
				// Raises health by one step on the UserChar object that Manager returned, then
				// hands that same object to UpdateAttributeUserCharater.
				userChar.health += staticChar.value_buff_hp;

				Manager.Instance.UseDiamond(price);
				Manager.Instance.UpdateAttributeUserCharater(userChar);
				// event oke
				this.PostEvent(EventID.Show_Infor_Character,userChar.charId);
				cont.SetActive (false);
			}else {
				System.Action<MessageBoxCallBack> action = (MessageBoxCallBack) =>
				{
					if(MessageBoxCallBack == MessageBoxCallBack.OK)
					{
						MoneyShop.instance.OpenMoneyShop();

					}else{
						print("close"); 
					}
				};
				if (Manager.Instance.strLanguage == "vi") {
					MessageBox.instance.Show("THÔNG BÁO", "NẠP THÊM KIM CƯƠNG", MessageBoxType.OK_CANCEL, action);
				} else {
					MessageBox.instance.Show("NOTIFICATION", "NOT ENOUGH DIAMONDS,WOULD YOU LIKE SOME MORE ?", MessageBoxType.OK_CANCEL, action);
				}

			}
		});
		cont.SetActive (true);
	}
	/// <summary>
	/// Uses the same pricing scheme as the health upgrade, comparing the user's defence with the
	/// base defend and stepping by value_buff_armo.
	/// </summary>
	void ShowBuyBuffArmo(string id){
		UserChar userChar = Manager.Instance.GetUserCharByID (id);
		Character staticChar = Manager.Instance.GetStaticCharacterByID (id);

		string _desc = string.Empty;
		if (Manager.Instance.strLanguage == "vi") {
			_desc += "Tăng cường khả năng phòng ngự";
		} else {
			_desc += "UPGRADE DEFENSIVE";
		}
		desc.text = _desc;
		iconItem.sprite =Resources.Load<Sprite>("Icon/" +staticChar.id );
		int staticDefe = staticChar.defend;
		int userDefe= userChar.defence; 
		// subtraction
		int subTotal =  (userDefe - staticDefe)/ staticChar.value_buff_armo;
		int price = (subTotal+1)*20;
		btnDiamon.GetComponentInChildren<Text> ().text = price.ToString();
		btnGold.gameObject.SetActive (false);
		btnDiamon.gameObject.SetActive(true);

		btnDiamon.onClick.AddListener(()=>{
			SoundManager.Instance.BtnBuyGun1Sound();
			if (CheckDiamon(price)) {
				userChar.defence += staticChar.value_buff_armo;
				Manager.Instance.UseDiamond(price);
				Manager.Instance.UpdateAttributeUserCharater(userChar);
				// event oke
				this.PostEvent(EventID.Show_Infor_Character,userChar.charId);
				cont.SetActive (false);
			}else {
				System.Action<MessageBoxCallBack> action = (MessageBoxCallBack) =>
				{
					if(MessageBoxCallBack == MessageBoxCallBack.OK)
					{
						MoneyShop.instance.OpenMoneyShop();

					}else{
						print("close"); 
					}
				};
				if (Manager.Instance.strLanguage == "vi") {
					MessageBox.instance.Show("THÔNG BÁO", "NẠP THÊM KIM CƯƠNG", MessageBoxType.OK_CANCEL, action);
				} else {
					MessageBox.instance.Show("NOTIFICATION", "NOT ENOUGH DIAMONDS, WOULD YOU LIKE SOME MORE?", MessageBoxType.OK_CANCEL, action);
				}

			}
		});
		cont.SetActive (true);
	}
	/// <summary>
	/// Uses the same scheme for attack, stepping by value_buff_atk. Here diamonds are taken before
	/// the attack value rises, the reverse of the other two handlers, and the end state is the
	/// same.
	/// </summary>
	void ShowBuyBuffAtk(string id){
		UserChar userChar = Manager.Instance.GetUserCharByID (id);
		Character staticChar = Manager.Instance.GetStaticCharacterByID (id);

		string _desc = string.Empty;
		if (Manager.Instance.strLanguage == "vi") {
			_desc += "Tăng cường chỉ số sát thương";

		} else {
			_desc += "UPGRADE DAMAGE";
		}
		desc.text = _desc;
		iconItem.sprite =Resources.Load<Sprite>("Icon/" +staticChar.id );
		int staticAtk = staticChar.atk;
		int userAtk= userChar.attack; 
		// subtraction
		int subTotal =  (userAtk - staticAtk)/ staticChar.value_buff_atk;
		int price = (subTotal+1)*20;
		btnDiamon.GetComponentInChildren<Text> ().text = price.ToString();
		btnGold.gameObject.SetActive (false);
		btnDiamon.gameObject.SetActive(true);

		btnDiamon.onClick.AddListener(()=>{
			SoundManager.Instance.BtnBuyGun1Sound();
			if (CheckDiamon(price)) {
				Manager.Instance.UseDiamond(price);
				userChar.attack += staticChar.value_buff_atk;

				Manager.Instance.UpdateAttributeUserCharater(userChar);
				// event oke
				this.PostEvent(EventID.Show_Infor_Character,userChar.charId);
				cont.SetActive (false);
			}else {
				System.Action<MessageBoxCallBack> action = (MessageBoxCallBack) =>
				{
					if(MessageBoxCallBack == MessageBoxCallBack.OK)
					{
						MoneyShop.instance.OpenMoneyShop();

					}else{
						print("close"); 
					}
				};
				if (Manager.Instance.strLanguage == "vi") {
					MessageBox.instance.Show("THÔNG BÁO", "NẠP THÊM KIM CƯƠNG", MessageBoxType.OK_CANCEL, action);
				} else {
					MessageBox.instance.Show("NOTIFICATION", "NOT ENOUGH DIAMONDS, WOULD YOU LIKE SOME MORE?", MessageBoxType.OK_CANCEL, action);
				}

			}
		});
		cont.SetActive (true);
	}
	#region function
	/// <summary>
	/// Returns true when gold equals or exceeds cost, so an exact balance is enough to buy.
	/// </summary>
	bool CheckGold(int cost){
		if (Manager.Instance.playerProfile.gold >= cost ) {
			return true;
		} else {
			return false;
		}
	}
	bool CheckDiamon(int cost){
		if (Manager.Instance.playerProfile.diamond >= cost ) {
			return true;
		} else {
			return false;
		}
	}
	// remove event
	public void Remove(){
		// Dismisses the panel. Both buttons are made visible again to undo any price_type hiding,
		// the item's click handlers are dropped, Game_Remove_Pause is posted and the panel hides.
		SoundManager.Instance.ButtonSound();
		btnGold.gameObject.SetActive(true);
		btnDiamon.gameObject.SetActive(true);
		btnGold.onClick.RemoveAllListeners ();
		btnDiamon.onClick.RemoveAllListeners ();
		this.PostEvent (EventID.Game_Remove_Pause);
		cont.SetActive (false);
	}

	#endregion

}
