/*
 * Moves one pooled drop object: SetVelocity flings it sideways and upward, then after one second a
 * coroutine hides it and moves it back to the position given by SetPosFirst.
 */
using UnityEngine;
using System.Collections;
using ObServerDispatcher;

public class BulletDropCtr : MonoBehaviour
{
    [SerializeField]private Rigidbody2D rig;
    private Vector3 posFirst;

    public void SetPosFirst(Vector3 pos)
    {
        this.posFirst = pos;
    }

    public void SetHiden()
    {
        gameObject.SetActive(false);
    }
    
    //Bang ty so bien thien cua truc x,y
    public void SetVelocity(float posX)
    {
        // Only the sign of posX matters: negative gives an x speed in -4..-2, anything else 2..4;
        // y is always 3.
        if (posX<0)
        {
            rig.velocity = new Vector2(Random.Range(-4f,-2f), 3);
        }else
        {
            rig.velocity = new Vector2(Random.Range(2f,4f), 3);
        }
        StartCoroutine(Hiden());
    }

    IEnumerator Hiden()
    {
        yield return new WaitForSeconds(1);
        gameObject.SetActive(false);
        gameObject.transform.localPosition = posFirst;
    }
}
