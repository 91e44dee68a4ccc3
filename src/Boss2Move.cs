/*
 * Patrols the boss horizontally between x = -3 and x = 3 at SpeedMove units per second, reversing
 * at each edge. It stands still while isFreeze or isDie is set.
 */
using UnityEngine;

public class Boss2Move : MonoBehaviour
{
    float posL;
    float posR;
    public bool moveR;
    public bool isDie;
    public bool isFreeze;
    
    public float SpeedMove;
    // Start is called before the first frame update
    void Start()
    {
        // Base speed comes from the stats loaded in Boss2Manager.Awake; the slow skill later
        // overwrites this field.
        SpeedMove = GetComponent<Boss2Manager>().boss.speedM;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isFreeze && !isDie)
        {
            if (!moveR)
            {
                // The turn happens on the frame after the boss passes an edge, so it can overshoot
                // by one frame's step.
                if (transform.position.x > -3f)
                {

                    // Scaling by Time.deltaTime keeps speed in units per second: speed 2 at 50 fps
                    // moves 0.04 per frame.
                    transform.Translate(new Vector3(-1, 0, 0) * SpeedMove * Time.deltaTime * 1f);
                }
                else
                {

                    moveR = true;
                }
            }
            else
            {
                if (transform.position.x < 3f)
                {
                    transform.Translate(new Vector3(1, 0, 0) * SpeedMove * Time.deltaTime * 1f);

                }
                else
                {
                    moveR = false;
                }
            }
        }


    }

}
