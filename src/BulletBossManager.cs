/*
 * Holds a boss bullet's data, loaded by id, and destroys the bullet when the boss is killed. Start
 * rotates the bullet to point away from (0, -4).
 */
using ObServerDispatcher;
using UnityEngine;

public class BulletBossManager : MonoBehaviour
{
    [SerializeField]
    string id;
    public Bullet bullet;
    public bool isBulletSmall;
    public bool isCenter;
    System.Action<Component, object> at;

    private void Awake()
    {
        at = (sender, param) =>
        {
            Destroy(this.gameObject);
        };
        this.RegisterListener(EventID.Killed_Boss, at);
        bullet = Manager.Instance.GetBulletByID(id);
    }
    private void Start()
    {
        float angle = Mathf.Atan2(this.transform.position.y + 4, this.transform.position.x) * Mathf.Rad2Deg;
        this.transform.eulerAngles = new Vector3(0, 0, angle);
    }
    /// <summary>
    /// Unregisters the Killed_Boss listener before destroying, so that event no longer targets this
    /// bullet.
    /// </summary>
    public void Destroy()
    {
        this.RemoveListener(EventID.Killed_Boss, at);
        Destroy(this.gameObject);
    }
}
