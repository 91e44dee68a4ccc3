/*
 * Runs one entry in the list of bought guns. Init binds the entry to a user gun by id, loads its
 * small icon and shows the localized active badge if that gun is equipped. Clicking marks this
 * entry in its parent list and posts Show_Infor_Item_Bought. Every entry listens for
 * Refresh_Icon_Item_Bought and redraws its badge, and Remove_Lister unregisters that listener and
 * destroys the entry.
 */
using UnityEngine;
using UnityEngine.UI;
using ObServerDispatcher;

public class Child_List_Gun_Bought_Ctr : MonoBehaviour {

	[SerializeField]
	private Image iconItem;

	[SerializeField]
	private GameObject selected;

	public Image active;

	[SerializeField]
	private Sprite spr_active_vi;

	[SerializeField]
	private Sprite spr_active_en;

	private UserGun userGun;

	/// <summary>
	/// Kept in a field so that RemoveListener receives the same delegate instance that was
	/// registered.
	/// </summary>
	private System.Action<Component, object> ev_Refresh;

	void Awake () {
		ev_Refresh = (sender, param) => Refresh();
		this.RegisterListener (EventID.Refresh_Icon_Item_Bought, ev_Refresh);
		print ("register");
	}

	public void Init (string id) {
		userGun = Singleton<Manager> .Instance.GetUserGunByID (id);
		iconItem.sprite = Resources.Load<Sprite>("GunsSmall/"+userGun.gunId);
		iconItem.SetNativeSize();

		if (userGun.isActive) {
			selected.SetActive(true);
			if (Singleton<Manager>.Instance.strLanguage == "vi") {
				selected.GetComponent<Image>().sprite = spr_active_vi;
			}
			else {
				selected.GetComponent<Image>().sprite = spr_active_en;
			}
			// An equipped gun also announces itself so its details are shown; when several entries
			// are equipped, the last Init call posts last.
			this.PostEvent(EventID.Show_Infor_Item_Bought, userGun.gunId);
		}
		else
			selected.SetActive(false);
	}

	public void Click () {
		SoundManager.Instance.ButtonSound();
		// The parent list's SelectedChild runs before this entry's highlight is enabled.
		this.GetComponentInParent<List_Scroll_Content_Manager>().SelectedChild();
		this.active.enabled = true;
		this.PostEvent(EventID.Show_Infor_Item_Bought, userGun.gunId);
	}

	void CallBack_Event_Show_Infor_Item_Bought (object param) {
		userGun = Singleton<Manager> .Instance.GetUserGunByID ((string)param);
		if (userGun.isActive) {
		}
		else {
			selected.SetActive(false);
		}
	}

	/// <summary>
	/// Reads isActive from the userGun cached at Init and does not look it up again in Manager.
	/// </summary>
	void Refresh () {
		try {
		if (userGun.isActive) {
			selected.SetActive(true);
			if (Singleton<Manager>.Instance.strLanguage == "vi") {
				selected.GetComponent<Image>().sprite = spr_active_vi;
			}
			else {
				selected.GetComponent<Image>().sprite = spr_active_en;
			}
		}
		else {
			selected.SetActive(false);
		}
		}
		catch (System.Exception e) {
			print (userGun.gunId);
			print (e.Message);
		}
	}

	public void Remove_Lister () {
		try {

			this.RemoveListener (EventID.Refresh_Icon_Item_Bought, ev_Refresh);
			Destroy(this.gameObject);
		}
		catch(System.Exception ex)
		{
			print(ex.Message);
		}
	}



}
