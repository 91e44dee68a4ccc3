/*
 * On Show_Infor_Character, looks up the static character by its string id and writes its name and
 * description, on two lines, into the story text.
 */
using UnityEngine;
using UnityEngine.UI;
using ObServerDispatcher;

public class Character_Story_Ctr : MonoBehaviour {

	[SerializeField]
	private Text txtStory;

	void Awake () {
		this.RegisterListener(EventID.Show_Infor_Character, (sender, param) => CallBack_Event_Click_Icon_Character(param));
	}

	void CallBack_Event_Click_Icon_Character (object param) {
		Character chr = Singleton<Manager>.Instance.GetStaticCharacterByID((string)param);
		string temp = string.Empty;
		// The Vietnamese fields are used only for language "vi"; any other value uses the _en
		// fields.
		if (Singleton<Manager>.Instance.strLanguage == "vi") {
			temp += chr.charName + "\n";
			temp += chr.desc;
		}
		else {
			temp += chr.charName_en + "\n";
			temp += chr.desc_en;
		}
		txtStory.text = temp;
	}
}
