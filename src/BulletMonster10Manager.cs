/*
 * Init stores the level, loads bullet data by id, then initialises BulletMonster10Move, which
 * reads that data.
 */
using UnityEngine;


public class BulletMonster10Manager : MonoBehaviour
{

    [SerializeField]
    string bulletid;
    public Bullet bulletOri;
    public int lvl;
    public void Init(int _lvl)
    {
        lvl = _lvl;
        bulletOri= Manager.Instance.GetBulletByID(bulletid);
        this.GetComponent<BulletMonster10Move>().Init();
    }
}
