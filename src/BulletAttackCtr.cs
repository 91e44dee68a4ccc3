/*
 * Acts as the damage collider of a player bullet. BulletManager sets its attack and its area
 * radius through SetAtk and SetAoeBoom. On a trigger it damages a monster or a tagged boss, or
 * destroys a boss bullet or missile. Unless the parent BulletManager has isIgnore set, it then
 * retires the whole bullet through Deactive.
 */
using UnityEngine;
using System.Collections;
using ObServerDispatcher;

public class BulletAttackCtr : MonoBehaviour {

    [SerializeField]
    GameObject parent;

    [SerializeField]
    CircleCollider2D circleCollider;

    /// <summary>
    /// Stays zero until SetAtk is called, so hits before that deal no damage.
    /// </summary>
    int atk;

    public void SetAtk(int _atk)
    {
        atk = _atk;
    }

    public void SetAoeBoom(int size)
    {
        // Each aoe unit adds 0.03 to the radius; for example an aoe of 10 gives a radius of 0.3.
        circleCollider.radius = 0.03f * size;
    }

    public void Reset_Data()
    {
        
    }
    void OnTriggerEnter2D(Collider2D coll)
    {
        // Neu va cham vao quai thi huy 
        IHeathMonster monster = coll.gameObject.GetComponent<IHeathMonster>();
        // The checks below are independent ifs, so one collider can match the monster branch and a
        // tag branch, and it then takes damage twice.
        if (monster != null)
        {
            // Gui su kien hit
            Vector3 vec = coll.gameObject.transform.position;
            this.PostEvent(EventID.Hit_Effect, vec);
            monster.TakeDamages(atk);
            // With isIgnore set, the bullet pierces and keeps flying after dealing damage.
            if (!GetComponentInParent<BulletManager>().isIgnore)
                StartCoroutine(Deactive());
        }

        // Boss bullets and missiles always stop this bullet, whatever isIgnore says.
        if (coll.gameObject.tag == "BulletBoss")
        {
            BulletBossManager bullet = coll.gameObject.GetComponentInParent<BulletBossManager>();
            bullet.Destroy();
            StartCoroutine(Deactive());
        }
        if (coll.gameObject.tag == "MissileBoss2")
        {
            MissileBossManager bullet = coll.gameObject.GetComponentInParent<MissileBossManager>();
            Destroy(bullet.gameObject);
            StartCoroutine(Deactive());
        }
        // Neu va cham voi boss 1
        if (coll.gameObject.tag == "Boss1")
        {
            Boss1Manager h = coll.gameObject.GetComponent<Boss1Manager>();
            h.TakeDamages(atk);
            if (!GetComponentInParent<BulletManager>().isIgnore)
                StartCoroutine(Deactive());
        }
        // Neu va cham voi boss 2
        if (coll.gameObject.tag == "Boss2")
        {
            Boss2Manager h = coll.gameObject.GetComponent<Boss2Manager>();
            h.TakeDamages(atk);
            if (!GetComponentInParent<BulletManager>().isIgnore)
                StartCoroutine(Deactive());
        }
        if (coll.gameObject.tag == "Boss4")
        {
            Boss4Manager h = coll.gameObject.GetComponent<Boss4Manager>();
            h.TakeDamages(atk);
            if (!GetComponentInParent<BulletManager>().isIgnore)
                StartCoroutine(Deactive());
        }
        if (coll.gameObject.tag == "Boss5")
        {
            Boss5Manager h = coll.gameObject.GetComponent<Boss5Manager>();
            h.TakeDamages(atk);
            if (!GetComponentInParent<BulletManager>().isIgnore)
                StartCoroutine(Deactive());
        }
        if (coll.gameObject.tag == "Boss6")
        {
            Boss6Manager h = coll.gameObject.GetComponent<Boss6Manager>();
            h.TakeDamages(atk);
            if (!GetComponentInParent<BulletManager>().isIgnore)
                StartCoroutine(Deactive());
        }
    }

    IEnumerator Deactive()
    {
        // Waiting until the end of the frame lets other triggers in the same frame still take
        // their damage before the bullet is removed.
        yield return new WaitForEndOfFrame();

        // Stops the parent's coroutines, including the Delay countdown. Any exception, such as a
        // missing BulletManager parent, is printed and then ignored.
        try
        {
            // Dung Coroutine chieu dan
            GetComponentInParent<BulletManager>().StopAllCoroutines();
        }
        catch (System.Exception e)
        {
            print(e.Message);
        }
        
        // huy gameobject; the parent is looked up while this object is still active
        GetComponentInParent<BulletManager>().Disable(); 
        // Tat hien thi
        gameObject.SetActive(false);
    }
}
