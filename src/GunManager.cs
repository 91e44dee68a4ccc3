/*
 * Keeps the player's gun sprite and animator in step with the gun id carried by Change_Gun events.
 * New game and trial events pick an id from the player's profile and post Change_Gun. The super
 * gun skill saves the current gun and posts "supergun", and its end event posts the saved id back.
 * Every switch goes through CallBack_Event_ChangeGun, which clears all animator flags before it
 * sets the one for the new id.
 */
using UnityEngine;
using ObServerDispatcher;

public class GunManager : MonoBehaviour {
    [SerializeField]
    Animator anm_gun;
    [SerializeField]
    SpriteRenderer sprGun;
    [SerializeField]
    Sprite gun1,gun2,gun3,gun4,gun5,gun6,gun7,gun8,gun9,gun10,gun11,gun12,supergun;


    /// <summary>
    /// Static data of the gun now shown. Each Change_Gun event replaces it, including the switch to
    /// the super gun.
    /// </summary>
    Gun obj_gun;
    /// <summary>
    /// Gun that was showing when the super gun skill began. The end of the skill switches back to
    /// its id.
    /// </summary>
    Gun obj_gunlate;
    RuntimeAnimatorController anm_Late;
    void Awake() {
        this.RegisterListener(EventID.Change_Gun, (sender, param) => CallBack_Event_ChangeGun(param));
        this.RegisterListener(EventID.Run_Skill_Super_Gun, (sender, param) => CallBack_Event_ChangeSuperGun());
        this.RegisterListener(EventID.End_Skill_Super_Gun, (sender, param) => CallBack_Event_End_Skill_SuperGun());

        this.RegisterListener(EventID.Create_New_Game, (sender, param) => SetGun());
        this.RegisterListener(EventID.Create_New_Trial, (sender, param) => SetGunTrial());
    }


    void Start () {
        
    }

    /// <summary>
    /// The param must be a string gun id. All animator flags are cleared first so that only the new
    /// gun's flag is true afterwards. An id that matches no case leaves every flag false and keeps
    /// the old sprite and speed, though obj_gun is still replaced.
    /// </summary>
    void CallBack_Event_ChangeGun(object param) {
        string st_id = (string)param;
        obj_gun = Singleton<Manager>.Instance.GetStaticGunByID(st_id);

        anm_gun.SetInteger("run", 0);
        anm_gun.SetBool("gun1", false);
        anm_gun.SetBool("gun2", false);
        anm_gun.SetBool("gun3", false);
        anm_gun.SetBool("gun4", false);
        anm_gun.SetBool("gun5", false);
        anm_gun.SetBool("gun6", false);
        anm_gun.SetBool("gun7", false);
        anm_gun.SetBool("gun8", false);
        anm_gun.SetBool("gun9", false);
        anm_gun.SetBool("gun10", false);
        anm_gun.SetBool("gun11", false);
        anm_gun.SetBool("gun12", false);
        anm_gun.SetBool("danchum", false);
        anm_gun.SetBool("supergun", false);


        // Animator speed is the gun's speed divided by 100. A speed of 150 plays the animation at
        // 1.5 times the normal rate, and 100 plays it at the normal rate.
        switch (st_id)
        {
            case "gun1":
                anm_gun.SetBool("gun1", true);
                sprGun.sprite = gun1;
                anm_gun.speed =obj_gun.speed/ 100f;
                break;
            case "gun2":
                anm_gun.SetBool("gun2", true);
                sprGun.sprite = gun2;
                anm_gun.speed = obj_gun.speed/ 100f;
                break;
            case "gun3":
                anm_gun.SetBool("gun3", true);
                sprGun.sprite = gun3;
                anm_gun.speed = obj_gun.speed/ 100f;
                break;
            case "gun4":
                anm_gun.SetBool("gun4", true);
                sprGun.sprite = gun4;
                anm_gun.speed = obj_gun.speed/ 100f;
                break;
            case "gun5":
                anm_gun.SetBool("gun5", true);
                sprGun.sprite = gun5;
                anm_gun.speed = obj_gun.speed/ 100f;
                break;
            case "gun6":
                anm_gun.SetBool("gun6", true);
                sprGun.sprite = gun6;
                anm_gun.speed = obj_gun.speed/ 100f;
                break;
            case "gun7":
                anm_gun.SetBool("gun7", true);
                sprGun.sprite = gun7;
                anm_gun.speed = obj_gun.speed/ 100f;
                break;
            case "gun8":
                anm_gun.SetBool("gun8", true);
                sprGun.sprite = gun8;
                anm_gun.speed = obj_gun.speed / 100f;
                break;
            case "gun9":
                sprGun.sprite = gun9;
                anm_gun.SetBool("gun9", true);
                anm_gun.speed = obj_gun.speed / 100f;
                break;
            case "gun10":
                sprGun.sprite = gun10;
                anm_gun.SetBool("gun10", true);
                anm_gun.speed = obj_gun.speed / 100f;
                break;
            case "gun11":
                sprGun.sprite = gun11;
                anm_gun.SetBool("gun11", true);
                anm_gun.speed = obj_gun.speed / 100f;
                break;
            case "gun12":

                sprGun.sprite = gun12;
                anm_gun.SetBool("gun12", true);
                anm_gun.speed = obj_gun.speed / 100f;
                break;
            case "supergun":
                sprGun.sprite = supergun;
                anm_gun.SetBool("supergun", true);
                anm_gun.speed = obj_gun.speed / 100f;
                break;
            // danchum uses the super gun sprite but has its own animator flag.
            case "danchum":
                sprGun.sprite = supergun;
                anm_gun.SetBool("danchum", true);
                anm_gun.speed = obj_gun.speed / 100f;
                break;

        }
        
    }

    void CallBack_Event_ChangeSuperGun() {
        anm_Late = anm_gun.runtimeAnimatorController;
        // This is saved before posting because the Change_Gun handler overwrites obj_gun with the
        // super gun. A second skill start before the skill ends would save the super gun itself.
        obj_gunlate = obj_gun;

        string id = "supergun";
        this.PostEvent(EventID.Change_Gun, id);
    }

    void CallBack_Event_End_Skill_SuperGun() {
        this.PostEvent(EventID.Change_Gun, obj_gunlate.id);
    }

    /// <summary>
    /// Shows the first gun in the profile's list that is marked active, then stops. If no gun is
    /// active, nothing is posted and the gun stays as it was.
    /// </summary>
    void SetGun()
    {
        foreach (UserGun user_gun in Singleton<Manager>.Instance.playerProfile.userGuns)
        {
            if (user_gun.isActive)
            {
                this.PostEvent(EventID.Change_Gun, user_gun.gunId);
                return;
            }
        }
    }

    /// <summary>
    /// Posts "gun2" whichever gun is active, but only when at least one gun in the profile is
    /// active. Otherwise nothing is posted.
    /// </summary>
    void SetGunTrial()
    {
        foreach (UserGun user_gun in Singleton<Manager>.Instance.playerProfile.userGuns)
        {
            if (user_gun.isActive)
            {
                this.PostEvent(EventID.Change_Gun, "gun2");
                return;
            }
        }
    }
}
