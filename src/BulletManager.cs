/*
 * Sets up and drives one player bullet that is built from data looked up by bullet_id. CallAwake
 * arms it with damage, area size and flight angle, and outside the Trial scene it posts the shot's
 * gold cost. Delay then waits for a time set by the bullet's rank, stops the bullet and plays the
 * explosion. Disable destroys the bullet, and BulletAttackCtr calls it after a hit.
 */
using UnityEngine;
using System.Collections;
using ObServerDispatcher;

public class BulletManager : MonoBehaviour {

    [SerializeField]
    string bullet_id;

    [SerializeField]
    GameObject bulletDetec;

    [SerializeField]
    GameObject bulletAtk;

    [SerializeField]
    BulletAttackCtr bulletAtkCtr;

    [SerializeField]
    SpriteRenderer sprRenderBullet;

    [SerializeField]
    Animator Boom;

    public bool isIgnore = false;
    public TrailRenderer trail;
    public Bullet bullet;

    /// <summary>
    /// The bullet data is looked up by bullet_id only if none was already assigned.
    /// </summary>
    void Awake()
    {
        // Gan bullet info theo datab
        if (bullet == null)
            bullet = Singleton<Manager>.Instance.GetBulletByID(bullet_id);
    }

    /// <summary>
    /// Damage is atk plus buffDame percent, truncated to an int; for example atk 100 and buffDame
    /// 25 give 100 + 100 * 25 / 100 = 125.
    /// </summary>
    public void CallAwake(float Angel, int buffDame)
    {
        // Gan sat thuong
        bulletAtkCtr.SetAtk((int)(bullet.atk + ((float)bullet.atk * (float)(buffDame) / 100f)));
        bulletAtkCtr.SetAoeBoom(bullet.aoe);
        // Arming leaves the detection object active and the hit collider inactive.
        bulletDetec.SetActive(true);
        bulletAtk.SetActive(false);
        gameObject.SetActive(true);
        sprRenderBullet.enabled = true;
        GetComponent<BulletMove>().SetPara(Angel, bullet.speed);

        // Shots fired in the Trial scene cost no gold and show no cost text.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "Trial")
        {
            this.PostEvent(EventID.Sub_Gold_Cost_Shot, bullet.cost);
        }
      
        trail.enabled = true;
    }

    public IEnumerator Delay()
    {
        // The wait is rank / 100 seconds; for example rank 150 waits 1.5 seconds before the bullet
        // stops and the explosion starts.
        yield return new WaitForSeconds((float)(bullet.rank) / 100f);
        try
        {
            sprRenderBullet.enabled = false;
            GetComponent<BulletMove>().speed = 0;
            trail.enabled = false;
            Boom.enabled = true;
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }
    }

    public void Disable()
    {
        trail.enabled = false;
        Destroy(gameObject);
    }
}
