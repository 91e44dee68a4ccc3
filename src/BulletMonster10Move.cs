/*
 * Moves toward (0, -5, -5) at the integer speed that Init copies from BulletMonster10Manager's
 * bullet.
 */
using UnityEngine;

public class BulletMonster10Move : MonoBehaviour
{
    int speed;
    public void Init()
    {
        speed = this.GetComponent<BulletMonster10Manager>().bulletOri.speed;
    }
    void Update()
    {
        this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(0f, -5f, -5f), speed * Time.deltaTime);
    }
}
