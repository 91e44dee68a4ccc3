/*
 * Patrols the boss horizontally between x = -3 and x = 3 while neither the freeze nor the death
 * flag is set. moveR picks the direction; when the boss passes a bound the flag flips on that
 * frame and motion resumes the next frame. Speed starts at the boss's speedM and is changed from
 * outside by the slow skill.
 */
using UnityEngine;

public class Boss5Move : MonoBehaviour
{
    private float posL;
    private float posR;

    public bool moveR;

    public bool isDie;

    public bool isFreeze;

    public float SpeedMove;

    // Use this for initialization
    void Start()
    {
        // Boss5Manager fills boss in Awake, so it is ready by Start.
        SpeedMove = GetComponent<Boss5Manager>().boss.speedM;
    }

    private void Update()
    {
        if (!isFreeze && !isDie)
        {
            if (!moveR)
            {
                if (transform.position.x > -3f)
                {
                    // Moves at twice SpeedMove units per second; e.g. speedM 1.5 covers 3 units a
                    // second.
                    transform.Translate(new Vector3(-1, 0, 0) * SpeedMove * Time.deltaTime * 2);
                    float y = transform.position.y;
                    // Sets z equal to the current y after each step.
                    transform.position = new Vector3(transform.position.x, transform.position.y, y);
                }
                else
                {
                    moveR = true;
                }
            }
            else
            {
                if (transform.position.x < 3)
                {
                    transform.Translate(new Vector3(1, 0, 0) * SpeedMove * Time.deltaTime * 2);
                    float y = transform.position.y;
                    transform.position = new Vector3(transform.position.x, transform.position.y, y);
                }
                else
                {
                    moveR = false;
                }
            }

        }



    }
}
