/*
 * Fires bullets in response to Barrel_Init_Bullet. Each event carries an ArrayList holding the
 * angle and a bullet name, and ManagerInitBullets routes the name to one CallBullet method. That
 * method instantiates the matching prefab at this object's position and starts it with
 * BulletManager.CallAwake and the active character's attack. bullet1 is free everywhere, and the
 * routed types are free in the Trial scene. Elsewhere the cost on the new bullet's BulletManager
 * is taken from the player's gold. A shortfall destroys the bullet and opens the pause dialog in
 * ThieuGold, which shares isShowDialogConvertGold with every paid path.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using ObServerDispatcher;
using UnityEngine.SceneManagement;

public class PoolingCtr : MonoBehaviour
{
    [SerializeField] private Animator anm;
    [SerializeField] private Transform tranfromCharacter;
    private List<GameObject> List_bullets1;
    private List<GameObject> List_bullets2;
    private List<GameObject> List_bullets3;
    private List<GameObject> List_bullets4;
    private List<GameObject> List_bullets5;
    private List<GameObject> List_bullets6;
    private List<GameObject> List_bullets7;
    private List<GameObject> List_bullets8;
    private List<GameObject> List_bullets9;
    private List<GameObject> List_bullets10;
    private List<GameObject> List_bullets11;
    private List<GameObject> List_bullets12;
    private List<GameObject> List_DanChum;
    private List<GameObject> List_superbullets;
    /// <summary>
    /// Indexed by bullet number minus one: bullet1 uses bullet[0], up to bullet12 at bullet[11].
    /// </summary>
    [SerializeField] private GameObject[] bullet;
    [SerializeField] private GameObject superbullet;
    [SerializeField] private GameObject DanChum;
    [SerializeField] private float SpeedAnimGun1,SpeedAnimGun2, SpeedAnimGun3, SpeedAnimSuperGun;

    private Transform parentBullets;
    private BulletMove bulletMove;
    /// <summary>
    /// Replaced by each event's payload; the list made in Start only holds until the first event.
    /// </summary>
    private System.Collections.ArrayList arr;
    /// <summary>
    /// True while a gold dialog is open or after OK; false again after Cancel or a paid shot.
    /// </summary>
    private bool isShowDialogConvertGold = false;
    /// <summary>
    /// Character whose attack goes to every CallAwake; null until Start finds an active one.
    /// </summary>
    private UserChar uchar;

    void Start()
    {
        // Registration happens in Start, so an event posted before this object's Start is missed.
        this.RegisterListener(EventID.Barrel_Init_Bullet, (sender, param) => ManagerInitBullets(param));
        arr = new System.Collections.ArrayList();
        // With no break, the last active entry in userChars wins; with none active, uchar stays
        // null and any shot throws on uchar.attack.
        foreach (UserChar u in Singleton<Manager>.Instance.playerProfile.userChars)
        {
            if (u.isActive) this.uchar = u;
        }
    }

    public void ManagerInitBullets(object param)
    {
        // The payload must be an ArrayList with the angle as a boxed float at [0] and the name at
        // [1]; a double or int at [0] makes the cast throw.
        arr = (System.Collections.ArrayList)param;
        // ToString lets any object name the bullet; a name with no case falls through and fires
        // nothing.
        string st = arr[1].ToString();
        // ang is cast once here and handed on; every CallBullet method takes it as the shot angle.
        float ang = (float)arr[0];
        switch (st)
        {
            case "bullet1":
                CallBullet1(ang);
                break;
            case "bullet2":
                CallBullet2(ang);
                break;
            case "bullet3":
                CallBullet3(ang);
                break;
            case "bullet4":
                CallBullet4(ang);
                break;
            case "bullet5":
                CallBullet5(ang);
                break;
            case "bullet6":
                CallBullet6(ang);
                break;
            case "bullet7":
                CallBullet7(ang);
                break;
            case "bullet8":
                CallBullet8(ang);
                break;
            case "bullet9":
                CallBullet9(ang);
                break;
            case "bullet10":
                CallBullet10(ang);
                break;
            case "bullet11":
                CallBullet11(ang);
                break;
            case "bullet12":
                CallBullet12(ang);
                break;
            case "superbullet":
                CallSuperBullet(ang);
                break;
            case "danchum":
                CallSuperBullet(ang);
                break;
        }
    }

    /// <summary>
    /// bullet1 is the free shot: no scene check and no gold test, so it fires even with zero gold.
    /// </summary>
    public void CallBullet1(float param)
    {
        float angel = param;
        // Spawned at this object's position with no rotation; the direction comes only from the
        // angle passed to CallAwake.
        GameObject _bullet = Instantiate(bullet[0], this.gameObject.transform.position, Quaternion.identity) as GameObject;
        BulletManager bulletManager = _bullet.GetComponent<BulletManager>();
        bulletManager.CallAwake(angel, uchar.attack);
    }

    /// <summary>
    /// Pauses the game with Time.timeScale = 0 and asks whether to exchange diamonds for gold. The
    /// flag lets only one dialog open until Cancel or a paid shot clears it again.
    /// </summary>
    private void ThieuGold()
    {
        if (isShowDialogConvertGold == false)
        {
            isShowDialogConvertGold = true;
            System.Action<MessageBoxCallBack> act = (MessageBoxCallBack MessageBoxCallBack) =>
            {
                if (MessageBoxCallBack == MessageBoxCallBack.OK)
                {
                    // OK opens the shop but leaves Time.timeScale at 0 and the flag set, so no
                    // second dialog appears until a paid shot clears it.
                    MoneyShop.instance.OpenMoneyShop();
                }
                else
                {
                    Time.timeScale = 1;
                    // Cancel clears the flag, so the next failed shot asks again.
                    isShowDialogConvertGold = false;
                }
            };
            // The game is paused before Show, and only the Cancel branch above sets the scale back
            // to 1.
            Time.timeScale = 0;
			// Vietnamese text when strLanguage is "vi", English for any other value.
			if (Singleton<Manager>.Instance.strLanguage == "vi") {
				MessageBox.instance.Show ("THÔNG BÁO", "SỐ VÀNG HIỆN TẠI QUÁ ÍT, BẠN CÓ MUỐN ĐỔI KIM CƯƠNG => VÀNG ?", MessageBoxType.OK_CANCEL, act, "ĐỒNG Ý", "HỦY");
			} else {
				MessageBox.instance.Show ("NOTIFICATION", "LACKING OF GOLD, DO YOU WANT TO EXCHANGE DIAMONDS FOR GOLD ?", MessageBoxType.OK_CANCEL, act, "OK", "CANCEL");
			}
        }
    }

    /// <summary>
    /// Same pay-or-refuse flow as bullet3 through bullet12 and the super bullet, using bullet[1].
    /// </summary>
    public void CallBullet2(float param)
    {
        float angel = param;
        // Instantiated before the gold test because the cost is read from the new instance's
        // BulletManager.bullet.cost.
        GameObject _bullet = Instantiate(bullet[1], this.gameObject.transform.position, Quaternion.identity) as GameObject;
        BulletManager bulletManager = _bullet.GetComponent<BulletManager>();

        // In the Trial scene the bullet always fires and gold is neither checked nor spent.
        if (SceneManager.GetActiveScene().name == "Trial")
        {
            bulletManager.CallAwake(angel, uchar.attack);
        }
        else
        {
            // E.g. gold 30 and cost 30 pass the >= test; gold 29 fails and the bullet is dropped.
            if (Singleton<Manager>.Instance.playerProfile.gold >= bulletManager.bullet.cost)
            {
                // Reset here as well as on Cancel; after OK, a paid shot is the only thing that
                // makes the flag false.
                isShowDialogConvertGold = false;
                // Gold is taken before CallAwake, so the charge stands even if starting the bullet
                // throws.
                Singleton<Manager>.Instance.UseGold(bulletManager.bullet.cost);
                bulletManager.CallAwake(angel, uchar.attack);
            }
            else
            {
                // The unpaid instance is removed and CallAwake is never called on it.
                Destroy(_bullet);
                ThieuGold();
            }

        }
    }

    /// <summary>
    /// Uses the bullet[2] prefab; private, so within this class only the "bullet3" case of
    /// ManagerInitBullets calls it.
    /// </summary>
    private void CallBullet3(float angel)
    {
        GameObject _bullet = Instantiate(bullet[2], this.gameObject.transform.position, Quaternion.identity) as GameObject;
        BulletManager bulletManager = _bullet.GetComponent<BulletManager>();
        // The scene name is read on every shot, so switching into or out of Trial takes effect at
        // once.
        if (SceneManager.GetActiveScene().name == "Trial")
        {
            bulletManager.CallAwake(angel, uchar.attack);
        }
        else
        {
            if (Singleton<Manager>.Instance.playerProfile.gold >= bulletManager.bullet.cost)
            {
                isShowDialogConvertGold = false;
                Singleton<Manager>.Instance.UseGold(bulletManager.bullet.cost);
                bulletManager.CallAwake(angel, uchar.attack);
            }
            else
            {
                Destroy(_bullet);
                // Each failed shot calls ThieuGold; while the flag is set these calls show
                // nothing.
                ThieuGold();
            }
        }

    }

    /// <summary>
    /// Uses bullet[3]; the cost comes from that prefab's BulletManager, so each type can price its
    /// shots differently.
    /// </summary>
    private void CallBullet4(float angel)
    {
        GameObject _bullet = Instantiate(bullet[3], this.gameObject.transform.position, Quaternion.identity) as GameObject;
        BulletManager bulletManager = _bullet.GetComponent<BulletManager>();
        if (SceneManager.GetActiveScene().name == "Trial")
        {
            bulletManager.CallAwake(angel, uchar.attack);
        }
        else
        {
            if (Singleton<Manager>.Instance.playerProfile.gold >= bulletManager.bullet.cost)
            {
                isShowDialogConvertGold = false;
                Singleton<Manager>.Instance.UseGold(bulletManager.bullet.cost);
                bulletManager.CallAwake(angel, uchar.attack);
            }
            else
            {
                Destroy(_bullet);
                ThieuGold();
            }
        }

    }

    /// <summary>
    /// Uses bullet[4]; same flow, reached from the "bullet5" case.
    /// </summary>
    private void CallBullet5(float angel)
    {
        GameObject _bullet = Instantiate(bullet[4], this.gameObject.transform.position, Quaternion.identity) as GameObject;
        BulletManager bulletManager = _bullet.GetComponent<BulletManager>();
        if (SceneManager.GetActiveScene().name == "Trial")
        {
            bulletManager.CallAwake(angel, uchar.attack);
        }
        else
        {
            if (Singleton<Manager>.Instance.playerProfile.gold >= bulletManager.bullet.cost)
            {
                isShowDialogConvertGold = false;
                Singleton<Manager>.Instance.UseGold(bulletManager.bullet.cost);
                bulletManager.CallAwake(angel, uchar.attack);
            }
            else
            {
                Destroy(_bullet);
                ThieuGold();
            }
        }

    }

    /// <summary>
    /// Uses bullet[5]; an array shorter than six throws IndexOutOfRangeException here before any
    /// gold is checked.
    /// </summary>
    private void CallBullet6(float angel)
    {
        GameObject _bullet = Instantiate(bullet[5], this.gameObject.transform.position, Quaternion.identity) as GameObject;
        BulletManager bulletManager = _bullet.GetComponent<BulletManager>();
        if (SceneManager.GetActiveScene().name == "Trial")
        {
            bulletManager.CallAwake(angel, uchar.attack);
        }
        else
        {
            if (Singleton<Manager>.Instance.playerProfile.gold >= bulletManager.bullet.cost)
            {
                isShowDialogConvertGold = false;
                Singleton<Manager>.Instance.UseGold(bulletManager.bullet.cost);
                bulletManager.CallAwake(angel, uchar.attack);
            }
            else
            {
                Destroy(_bullet);
                ThieuGold();
            }
        }
    }

    /// <summary>
    /// Uses the bullet[6] prefab; otherwise the same Trial, pay or refuse steps.
    /// </summary>
    private void CallBullet7(float angel)
    {
        GameObject _bullet = Instantiate(bullet[6], this.gameObject.transform.position, Quaternion.identity) as GameObject;
        BulletManager bulletManager = _bullet.GetComponent<BulletManager>();
        if (SceneManager.GetActiveScene().name == "Trial")
        {
            bulletManager.CallAwake(angel, uchar.attack);
        }
        else
        {
            // Gold is read from the profile on each shot, so gold earned between shots counts at
            // once.
            if (Singleton<Manager>.Instance.playerProfile.gold >= bulletManager.bullet.cost)
            {
                isShowDialogConvertGold = false;
                Singleton<Manager>.Instance.UseGold(bulletManager.bullet.cost);
                bulletManager.CallAwake(angel, uchar.attack);
            }
            else
            {
                Destroy(_bullet);
                ThieuGold();
            }
        }
    }

    /// <summary>
    /// Uses bullet[7]; a prefab without BulletManager makes GetComponent return null and the next
    /// access throws.
    /// </summary>
    private void CallBullet8(float angel)
    {
        GameObject _bullet = Instantiate(bullet[7], this.gameObject.transform.position, Quaternion.identity) as GameObject;
        BulletManager bulletManager = _bullet.GetComponent<BulletManager>();
        if (SceneManager.GetActiveScene().name == "Trial")
        {
            bulletManager.CallAwake(angel, uchar.attack);
        }
        else
        {
            if (Singleton<Manager>.Instance.playerProfile.gold >= bulletManager.bullet.cost)
            {
                isShowDialogConvertGold = false;
                Singleton<Manager>.Instance.UseGold(bulletManager.bullet.cost);
                bulletManager.CallAwake(angel, uchar.attack);
            }
            else
            {
                Destroy(_bullet);
                ThieuGold();
            }
        }
    }

    /// <summary>
    /// Uses bullet[8], for the "bullet9" name.
    /// </summary>
    private void CallBullet9(float angel)
    {
        GameObject _bullet = Instantiate(bullet[8], this.gameObject.transform.position, Quaternion.identity) as GameObject;
        BulletManager bulletManager = _bullet.GetComponent<BulletManager>();
        if (SceneManager.GetActiveScene().name == "Trial")
        {
            bulletManager.CallAwake(angel, uchar.attack);
        }
        else
        {
            if (Singleton<Manager>.Instance.playerProfile.gold >= bulletManager.bullet.cost)
            {
                isShowDialogConvertGold = false;
                Singleton<Manager>.Instance.UseGold(bulletManager.bullet.cost);
                bulletManager.CallAwake(angel, uchar.attack);
            }
            else
            {
                Destroy(_bullet);
                ThieuGold();
            }
        }
    }

    /// <summary>
    /// Uses bullet[9]; the angle is passed through unchanged to CallAwake.
    /// </summary>
    private void CallBullet10(float angel)
    {
        GameObject _bullet = Instantiate(bullet[9], this.gameObject.transform.position, Quaternion.identity) as GameObject;
        BulletManager bulletManager = _bullet.GetComponent<BulletManager>();
        if (SceneManager.GetActiveScene().name == "Trial")
        {
            bulletManager.CallAwake(angel, uchar.attack);
        }
        else
        {
            if (Singleton<Manager>.Instance.playerProfile.gold >= bulletManager.bullet.cost)
            {
                isShowDialogConvertGold = false;
                Singleton<Manager>.Instance.UseGold(bulletManager.bullet.cost);
                bulletManager.CallAwake(angel, uchar.attack);
            }
            else
            {
                Destroy(_bullet);
                ThieuGold();
            }
        }
    }

    /// <summary>
    /// Uses bullet[10], the eleventh prefab.
    /// </summary>
    private void CallBullet11(float angel)
    {
        GameObject _bullet = Instantiate(bullet[10], this.gameObject.transform.position, Quaternion.identity) as GameObject;
        BulletManager bulletManager = _bullet.GetComponent<BulletManager>();
        if (SceneManager.GetActiveScene().name == "Trial")
        {
            bulletManager.CallAwake(angel, uchar.attack);
        }
        else
        {
            if (Singleton<Manager>.Instance.playerProfile.gold >= bulletManager.bullet.cost)
            {
                isShowDialogConvertGold = false;
                Singleton<Manager>.Instance.UseGold(bulletManager.bullet.cost);
                bulletManager.CallAwake(angel, uchar.attack);
            }
            else
            {
                Destroy(_bullet);
                ThieuGold();
            }
        }
    }

    /// <summary>
    /// Uses bullet[11], the last indexed prefab; the only CallBullet method that also logs a
    /// message on every call.
    /// </summary>
    private void CallBullet12(float angel)
    {
        print("init nulet 12");
        GameObject _bullet = Instantiate(bullet[11], this.gameObject.transform.position, Quaternion.identity) as GameObject;
        BulletManager bulletManager = _bullet.GetComponent<BulletManager>();
        if (SceneManager.GetActiveScene().name == "Trial")
        {
            bulletManager.CallAwake(angel, uchar.attack);
        }
        else
        {
            if (Singleton<Manager>.Instance.playerProfile.gold >= bulletManager.bullet.cost)
            {
                isShowDialogConvertGold = false;
                Singleton<Manager>.Instance.UseGold(bulletManager.bullet.cost);
                bulletManager.CallAwake(angel, uchar.attack);
            }
            else
            {
                Destroy(_bullet);
                ThieuGold();
            }
        }
    }

    /// <summary>
    /// Uses the separate superbullet prefab instead of the bullet array; public, and also reached
    /// from ManagerInitBullets by name.
    /// </summary>
    public void CallSuperBullet(float _angel)
    {
        float angel = _angel;	
        GameObject _bullet = Instantiate (superbullet, this.gameObject.transform.position, Quaternion.identity) as GameObject;
        BulletManager bulletManager = _bullet.GetComponent<BulletManager> ();

        // In Trial it fires for free, as the numbered bullets do.
        if (SceneManager.GetActiveScene().name == "Trial") {
            bulletManager.CallAwake (angel, uchar.attack);
        } else {
            // Like every other bullet, gold exactly equal to the cost still pays.
            if (Singleton<Manager>.Instance.playerProfile.gold >= bulletManager.bullet.cost) {
                isShowDialogConvertGold = false;
                Singleton<Manager>.Instance.UseGold (bulletManager.bullet.cost);
                bulletManager.CallAwake (angel, uchar.attack);
            } else {
                // Same refusal as the numbered bullets: destroy the instance, then ask about gold.
                Destroy(_bullet);
                ThieuGold ();
            }
        }
    }

    /// <summary>
    /// Instantiates the superbullet prefab and, with no Trial check, charges its cost in every
    /// scene.
    /// </summary>
    public void CallDanChum(float _angel)
    {
        float angel = _angel;
        GameObject _bullet = Instantiate(superbullet, this.gameObject.transform.position, Quaternion.identity) as GameObject;
        BulletManager bulletManager = _bullet.GetComponent<BulletManager>();

        // E.g. in Trial with gold below the cost, this still destroys the bullet and opens the
        // dialog.
        if (Singleton<Manager>.Instance.playerProfile.gold >= bulletManager.bullet.cost){
            isShowDialogConvertGold = false;
            Singleton<Manager>.Instance.UseGold(bulletManager.bullet.cost);
            bulletManager.CallAwake(angel, uchar.attack);
        }else{
            Destroy(_bullet);
            ThieuGold();
        }

    }
}
