/*
 * Runs one entry in the gun shop list. Init loads the small icon by id and caches the static gun,
 * which Click and Show both read, so Init must come first. Click posts Hiden_Selected_Item_Shop,
 * which every entry answers by hiding its highlight, then shows its own highlight and posts
 * Show_Infor_Item_Shop.
 */
using UnityEngine;
using UnityEngine.UI;
using ObServerDispatcher;

public class Child_List_Gun_Shop_Ctrl : MonoBehaviour {

	[SerializeField]
	private Image iconItem;

	[SerializeField]
	private GameObject selected;

	private Gun gun_static;

	/// <summary>
	/// Kept so that Remove_Lister can unregister the same delegate before destroying the entry.
	/// </summary>
	private System.Action<Component, object> _OnReceiveEventHidenSelect;

	void Awake () {
		_OnReceiveEventHidenSelect = (sender, param) => CallBack_Event_Hiden_Selected_Item();
		this.RegisterListener(EventID.Hiden_Selected_Item_Shop, _OnReceiveEventHidenSelect);
	}

	void CallBack_Event_Hiden_Selected_Item () {
		selected.SetActive(false);
	}

	public void Init (string id) {
		iconItem.sprite = Resources.Load<Sprite>("GunsSmall/"+id);
		iconItem.SetNativeSize();
		gun_static = Singleton<Manager> .Instance.GetStaticGunByID (id);
	}

	public void Click () {
		SoundManager.Instance.ChooseGun();
		this.PostEvent(EventID.Hiden_Selected_Item_Shop);
		selected.SetActive(true);
		this.PostEvent(EventID.Show_Infor_Item_Shop, gun_static.id);
	}

	/// <summary>
	/// Unlike Click, this does not post the hide event or play a sound, so other entries keep their
	/// highlight.
	/// </summary>
	public void Show () {
		selected.SetActive(true);
		this.PostEvent(EventID.Show_Infor_Item_Shop, gun_static.id);
	}

	public void Remove_Lister () {
		this.RemoveListener(EventID.Hiden_Selected_Item_Shop, _OnReceiveEventHidenSelect);
		Destroy(this.gameObject);
	}

}
