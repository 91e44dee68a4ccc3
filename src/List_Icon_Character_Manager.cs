/*
 * Fills each child icon with the character at the same index in the manager's character list. This
 * happens once at start and again on every Show_UI_Character event.
 */
using UnityEngine;
using ObServerDispatcher;

public class List_Icon_Character_Manager : MonoBehaviour {
    public static List_Icon_Character_Manager This;

    void Awake() {

    }

	// Use this for initialization
	void Start () {
        SetValueForChildrent();
        this.RegisterListener(EventID.Show_UI_Character, 
                                    (sender, param) => SetValueForChildrent());
	}

    /// <summary>
    /// hàm set cho các icon của character
    /// </summary>
    void SetValueForChildrent() {
        // Children are matched to characters by order. The character list needs at least as many
        // entries as there are children, or the index goes out of range.
        int i = 0;
        foreach (Transform tr in transform)
        {
            tr.GetComponent<Icon_Character_Manager>().SetValueID(Singleton<Manager>.Instance.characters[i]);
            i++;
        }
    }
}
