/*
 * On an attack event, spawns a bullet only while the parent monster stands still and then with
 * about a 58 percent chance, passing the monster's level to the bullet.
 */
using UnityEngine;

public class Monster10Atk : MonoBehaviour
{
    [SerializeField] private Transform spawmBullet;
    [SerializeField] private GameObject bullet;

    public void EventAtk()
    {
        // The integer range is 0 to 98; values 41 to 98 pass, 58 of 99.
        if(Random.Range(0,99) > 40 && !GetComponentInParent<Monster10Move>().ismove)
        {
            GameObject newObj = Instantiate(bullet, spawmBullet.position, Quaternion.identity) as GameObject;
            newObj.GetComponent<BulletMonster10Manager>().Init(GetComponentInParent<Monster10Manager>().monsLvl);
        }
    }
}
