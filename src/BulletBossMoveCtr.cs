/*
 * Moves a boss bullet toward (0, -4) at its bullet speed. Unless isGroupbullet is set, it also
 * grows the bullet's scale while x is under 1.3.
 */
using UnityEngine;

public class BulletBossMoveCtr : MonoBehaviour
{
    bool ismove;
    [SerializeField]
    bool isGroupbullet;
    [SerializeField]
    string bulletid;
    Bullet bullet;
    void Awake()
    {
        bullet = Manager.Instance.GetBulletByID(bulletid);
    }
    void Update()
    {
        this.transform.position = Vector2.MoveTowards(this.transform.position, new Vector2(0f, -4f), 1 * bullet.speed * Time.deltaTime);
        if (isGroupbullet)
        {
        }
        else
        {
            if (this.transform.localScale.x < 1.3)
            {
                // Growth uses the sibling BulletBossManager's bullet speed; for example, speed 2
                // adds 1 to the scale per second.
                this.transform.localScale += (new Vector3(0.5f, 0.5f, 1)) * (float)this.GetComponent<BulletBossManager>().bullet.speed * Time.deltaTime;                
            }
        }
    }
}
