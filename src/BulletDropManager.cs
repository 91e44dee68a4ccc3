/*
 * Spawns a drop object on every fourth Gun_Play_Anim event and sends it left or right by the shot
 * angle in the event. Inactive objects in List_BulletDroped are reused first. Only when none is
 * free is a new one instantiated, added to the list and parented under parent. The pool therefore
 * grows to the largest number of drops alive at once.
 */
using UnityEngine;
using System.Collections.Generic;
using ObServerDispatcher;

public class BulletDropManager : MonoBehaviour
{
    [SerializeField]private GameObject bullet;
    [SerializeField]private Transform parent;

    private List<GameObject> List_BulletDroped;
    //Gia tri angel duoc truyen vao
    private float angel;
    private BulletDropCtr bulletCtr;

    private int totalBullet = 0;

    // Use this for initialization
    void Start()
    {
        this.RegisterListener(EventID.Gun_Play_Anim, (sender, param) => InitBulletDrop(param));
    }

    public void InitBulletDrop(object param)
    {
        totalBullet++;
        // totalBullet counts every event; counts 4, 8, 12 and so on pass, and the other three in
        // each group of four return without work.
        if (totalBullet%4==0)
        {
            // The param must be a boxed float, as CharacterTurn posts its eulerZ.
            angel = (float)param;
            if (List_BulletDroped == null)
            {
                List_BulletDroped = new List<GameObject>();
            }
            foreach (GameObject g in List_BulletDroped)
            {
                if (!g.activeSelf)
                {
                    g.transform.position = this.transform.position;
                    bulletCtr = g.GetComponent<BulletDropCtr>();
                    bulletCtr.SetPosFirst(this.transform.position);
                    g.SetActive(true);
                    // E.g. angle 120 is over 90, so SetVelocity gets a value in -2..-1 and the
                    // drop flies left.
                    if (angel > 90)
                    {
                        bulletCtr.SetVelocity(Random.Range(-2f, -1f));
                    }
                    else
                    {
                        bulletCtr.SetVelocity(Random.Range(1f, 2f));
                    }
                    // Stopping at the first reused object keeps it to one drop per passing event.
                    return;
                }
            }
            GameObject _bullet = Instantiate(bullet, this.transform.position, Quaternion.identity) as GameObject;
            _bullet.transform.position = this.transform.position;
            List_BulletDroped.Add(_bullet);
            bulletCtr = _bullet.GetComponent<BulletDropCtr>();
            bulletCtr.SetPosFirst(this.transform.position);
            _bullet.transform.SetParent(parent);
            if (angel > 90)
            {
                bulletCtr.SetVelocity(Random.Range(-2f, -1f));
            }
            else
            {
                bulletCtr.SetVelocity(Random.Range(1f, 2f));
            }
        }
    }
}
