/*
 * Drives one character icon in the selection list: its face sprite, a lock overlay for characters
 * not owned, and a marker for the active one. SetValueID reads ownership and active state from the
 * player profile. Click makes an owned icon the active character and posts Refresh_Icon_Character,
 * which makes every icon re-read the profile through Rrefresh. It then posts Show_Infor_Character
 * so the info panels show that character.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;
using ObServerDispatcher;

public class Icon_Character_Manager : MonoBehaviour {
    JSONNode json;

    string id;
    bool isUnlock;
    bool isSelected;

    [SerializeField]
    Image imgFaceChar;
    [SerializeField]
    GameObject Lock;
    [SerializeField]
    GameObject img_Selected;

    Character static_character;

    void Start()
    {
        this.RegisterListener(EventID.Buy_Character_Done, (sender, param) => Remove_Lock(param));
        this.RegisterListener(EventID.Change_Character_Selected, (sender, param) => CallBack_Event_Change_Character_Selected(param));
        this.RegisterListener(EventID.Refresh_Icon_Character, (sender, param) => Rrefresh());
    }

    /// <summary>
    /// isUnlock is only ever set to true here and is never reset, so an icon with no matching
    /// profile entry keeps its earlier value. The loop does not stop at a match. When the active
    /// character is found, Show_Infor_Character is posted so the panels open on it.
    /// </summary>
    public void SetValueID(Character _character)
    {

        static_character = _character;
        id = static_character.id;
        foreach (UserChar userChar in Singleton<Manager>.Instance.playerProfile.userChars)
        {
            if (userChar.charId == id)
            {
                this.isUnlock = true;
                if (userChar.isActive)
                {
                    this.isSelected = true;
                    this.PostEvent(EventID.Show_Infor_Character, this.id);
                    
                }
                else {
                    this.isSelected = false;
                }
            }
        }
        Show();
    }

    void Show()
    {
        
        // The face sprite is loaded from Resources under Icon/ followed by the character id.
        imgFaceChar.sprite = Resources.Load<Sprite>("Icon/" + id);

        if (isUnlock)
        {
            Lock.SetActive(false);

        }
        else
        {
            Lock.SetActive(true);
        }

        if (!isSelected)
        {
            img_Selected.SetActive(false);
        }
        else {
            img_Selected.SetActive(true);
        }

    }

    public void Click()
    {
        SoundManager.Instance.ButtonSound();
        // Locked icons and the icon already selected skip the profile update, but still post
        // Show_Infor_Character below.
        if (isUnlock && !isSelected)
        {
            Singleton<Manager>.Instance.UpdateActiveUserCharacter(id);
            this.PostEvent(EventID.Refresh_Icon_Character);
        }

        this.PostEvent(EventID.Show_Infor_Character, this.id);
    }

    /// <summary>
    /// The icon is marked selected only when the posted string equals its id; every other icon
    /// clears its marker.
    /// </summary>
    void CallBack_Event_Change_Character_Selected(object param) {

        if (id != (string)param)
        {
            isSelected = false;
            
        }
        else {
            isSelected = true;
        }
        Show();

    }

    /// <summary>
    /// A character that was just bought becomes unlocked but not selected.
    /// </summary>
    void Remove_Lock(object param) {
        string id_param = (string)param;

        print(id_param);
        if (id == id_param) {
            isUnlock = true;
            isSelected = false;
            Show();
        }

    }

    void Rrefresh() {
        SetValueID(static_character);
    }
}
