/*
 * On Show_Infor_Character, loads the full-body sprite from Resources at FullBody/f<id> and resizes
 * the image to the sprite's native size.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;
using ObServerDispatcher;

public class FullImageCharacterCtrl : MonoBehaviour {

	private string char_id;
	
	[SerializeField]
	private Image imgFullBody;

	private JSONNode json;
	
	void Awake () {
		this.RegisterListener(EventID.Show_Infor_Character, (sender, param) => CallBack_Event_Show_Infor_Character(param));
	}
	
	void CallBack_Event_Show_Infor_Character (object param) {
		imgFullBody.sprite = Resources.Load<Sprite>("FullBody/f"+(string)param);
		imgFullBody.SetNativeSize();
	}
}
