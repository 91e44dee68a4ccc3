/*
 * Fires boss bullets on a timer from left and right spawn points. Init reads the interval from the
 * sibling Boss6Manager's boss.speedA and starts repeating SpawnBullet. StopSpawn cancels the
 * timer.
 */
using UnityEngine;

public class Boss6Atk : MonoBehaviour
{
    [SerializeField]
    private GameObject bulletBoss6;
    private Boss6Manager boss6Mng;
    [SerializeField]
    private Transform trL, trR;

    public void Init()
    {
        boss6Mng = this.GetComponent<Boss6Manager>();
        InvokeRepeating("SpawnBullet", (float)boss6Mng.boss.speedA, (float)boss6Mng.boss.speedA);
    }

    void SpawnBullet()
    {
        // The integer Random.Range excludes 3, so each shot picks left, right or both with equal
        // odds.
        int rdm = Random.Range(0, 3);
        if (rdm == 0)
        {
            GameObject bulletLeft = Instantiate(bulletBoss6);
            bulletLeft.transform.position = trL.position;
        }
        else if (rdm == 1)
        {
            GameObject bulletRight = Instantiate(bulletBoss6);
            bulletRight.transform.position = trR.position;
        }
        else if (rdm == 2)
        {
            GameObject bulletLeft = Instantiate(bulletBoss6);
            bulletLeft.transform.position = trL.position;
            GameObject bulletRight = Instantiate(bulletBoss6);
            bulletRight.transform.position = trR.position;
        }
    }

    public void StopSpawn()
    {
        CancelInvoke();
    }
}
