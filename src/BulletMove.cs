/*
 * Moves a bullet in a straight line at a set angle and speed, and faces its sprite along that
 * path. SetPara also starts the BulletManager's Delay countdown.
 */
using UnityEngine;

public class BulletMove : MonoBehaviour {
    
    float angel;

    Transform tr;

    public int speed;
    
    void Start()
    {
        tr = gameObject.transform;
    }

    public void SetPara(float _angel, int _speed)
    {
        speed = _speed;
        // The angle is stored in radians for Cos and Sin. The rotation takes degrees minus 90, so
        // an angle of 90 flies along +y with rotation 0.
        angel = _angel * Mathf.Deg2Rad;

        // Gan goc quay
        GetComponent<Transform>().eulerAngles = new Vector3(0, 0, (_angel) - 90);
        // Bat dau chieu dan
        try
        {
            // Any exception from starting the countdown is swallowed.
            StartCoroutine(GetComponent<BulletManager>().Delay());
        }
        catch
        {
            
        }
    }

    void FixedUpdate()
    {
        tr.position += new Vector3(Mathf.Cos(angel), Mathf.Sin(angel), 0) * speed * Time.deltaTime;
    }
}
