/*
 * On each Show_UI_Character event, gives each child skill button the id of the skill at the same
 * index in the manager's skill list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ObServerDispatcher;

public class List_Skill_Manager : MonoBehaviour {
    List<Skill> list_skill;
    Action<Component, object> ev_Show_UI_Character;


    void Awake() {
        ev_Show_UI_Character = (sender,param) => CallBack_Event_Show_UI_Character();
        this.RegisterListener(EventID.Show_UI_Character, ev_Show_UI_Character);
        
    }

    void Start () {
        list_skill = Singleton<Manager>.Instance.skills;
	}

    void CallBack_Event_Show_UI_Character() {
        int i = 0;
        foreach(Transform tf in transform)
        {
            // list_skill is read in Start, and it needs at least as many skills as there are
            // children.
            tf.gameObject.GetComponent<Button_Skill_Ctrl>().SetValue(list_skill[i].id);
            i++;
        }
    }
}
