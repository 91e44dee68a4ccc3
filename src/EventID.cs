/// <summary>
/// Lists named identifiers with no explicit values, so each one is an int counting up from 0 in
/// declaration order. Create_New_Game is 0, Create_Restart_Game is 1 and Reset_Close_Result is 5.
/// </summary>
public enum EventID
{
    Create_New_Game,
    Create_Restart_Game,
    Create_Next_Wave_Game,
    Set_Wave_Infor,
    Run_StatusBar,
    Reset_Close_Result,
    //init monster
    Begin_Init_Monster,

    /// <summary>
    /// Init_Boss is 7 because Begin_Init_Monster above it takes 6. Inserting, removing or
    /// reordering any member renumbers every member after it, which changes any stored or compared
    /// int value.
    /// </summary>
    Init_Boss,
    Killed_Boss,
    //gold from kill mons

    Add_Gold_From_KillMonster,
    //quit panel
    Show_Dialog_Quit,
    Show_Popup_Messenger,
    Quit_Game,
    End_Spawn_Mons,
    Call_New_Wave,
    Kill_All_Monster,
    //character
    Char_takedamages,
    Character_Turn,
	/// <summary>
	/// End_Shot is 18 by the same count. Its tab indent has no effect on its value.
	/// </summary>
	End_Shot,
	Character_TurnToShot,
    //gun
    Gun_Play_Anim,
    Gun_Play_Effect,
    Barrel_Init_Bullet,
    Sub_Gold_Cost_Shot,
    //ui panel gun
    Show_List_Gun,
    Change_Gun,
    GameManager_Call_DoorSpawn,
    Spawn_one_Monster,
    ClickBtn_Remove_Pause,
    ClickBtn_Set_Pause,
    Game_Set_Pause,
    Game_Remove_Pause,
    result_victory,
    Chose_Level,
    result_lose,
    Refresh_Skill,
    Show_List_Skill,
    Click_Btn_Super_Gun,
    Run_Skill_Super_Gun,
    End_Skill_Super_Gun,

    Click_Btn_Skill_Super_Shield,
    Run_Skill_SuperShield,

    End_Skill_Super_Shield,
    Click_Btn_Rada_Monster_Hiden,
    Run_Skill_Rada,
    End_Skill_Rada,
    Click_Btn_Skill_Restore,
    Run_Skill_Bolt,
    Register_Skill_Slow,
    Run_Skill_Slow,
    End_Skill_Slow,
    Register_Skill_Freeze,
    Run_Skill_Freeze,
    End_Skill_Freeze,
    Register_Skill_Recovery_Hp,
	Run_Skill_Recovery_Hp,


    Register_Skill_Call_Air,
    Run_Skill_Call_Air,
    Skill_Air_Sub_HealthMonster,


    Character_Start_Buff_SuperArmor,
    Character_End_Buff_SuperArmor,
    Character_SubHeaths,
    Character_Restore_Hp,

    Mons_Attack,
    Mons_Die,
    Hit_Effect,
    Hit_Robot,
    Robo_Die,

    Show_UI_Equip,
    Show_UI_Character,
    Show_List_Item_Shop,
    Show_List_Item_Bought,
  

    Take_Item,
    Remove_Item,
    Show_Infor_Character,
    Show_Infor_Item_Shop,
    Show_Infor_Item_Bought,

    Hiden_Selected_Item_Shop,
    Buy_Item_Done,
    Buy_Character_Done,
    Change_Character_Selected,

    Show_UI_Table_Buy,
    Show_UI_Table_Buy_HP,
    Show_UI_Table_Buy_Armo,
    Show_UI_Table_Buy_BuffDame,


    Refresh_Icon_Character,
    Refresh_Icon_Item_Bought,
    Refresh_Diamon,
    Refresh_Gold,
    Check_Sound,
    Check_Music,


    Create_New_Trial,
    /// <summary>
    /// Boss6_Escape is the last member. A new member added after it leaves every earlier value
    /// unchanged.
    /// </summary>
    Boss6_Escape

}
