/*
 * Spawns the boss's projectiles. Each bullet call fires one bullet from each of two fixed points,
 * and each missile call may launch missiles from one or both launch points.
 */
using UnityEngine;

public class Boss2Atk : MonoBehaviour
{
    [SerializeField]
    GameObject bullet;
    [SerializeField]
    GameObject missle;

    [SerializeField]
    Transform Initbullet1 ;
    [SerializeField]
    Transform Initbullet2 ;

    [SerializeField]
    Transform Initmissle1 ;
    [SerializeField]
    Transform Initmissle2 ;

    public void InitBullet()
    {
        
            GameObject go1 = Instantiate(bullet, Initbullet1.position, Quaternion.identity);
            GameObject go2 = Instantiate(bullet, Initbullet2.position, Quaternion.identity);
        
    }
    public void InitMissle()
    {
        // Integer range 0 to 98; values 61 to 98 pass, so 38 of 99 calls launch anything.
        if(Random.Range(0,99)> 60)
        {
            // rd is 0, 1 or 2: the first point only, the second point only, or both.
            int rd = Random.Range(0, 3);
            if (rd == 0)
            {
                GameObject go1 = Instantiate(missle, Initmissle1.position, Quaternion.identity);
            }
            else if (rd == 1)
            {
                GameObject go2 = Instantiate(missle, Initmissle2.position, Quaternion.identity);
            }else if(rd == 2)
            {
                GameObject go1 = Instantiate(missle, Initmissle1.position, Quaternion.identity);
                GameObject go2 = Instantiate(missle, Initmissle2.position, Quaternion.identity);
            }
        }
        
    }
}
