/*
 * Translates in local space along dir, scaled by the sibling BulletBossManager's bullet speed.
 */
using UnityEngine;

public class BulletBossSmallMoveCtr : MonoBehaviour
{
    [SerializeField]
    Vector2 dir;
    void Update()
    {
        this.transform.Translate(dir * Time.deltaTime * (float)this.GetComponent<BulletBossManager>().bullet.speed);
    }
}
