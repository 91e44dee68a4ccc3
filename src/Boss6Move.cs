/*
 * Drives the sixth boss: a horizontal patrol between x = -3 and x = 3 that halts while the boss is
 * buffing, frozen or dead, plus a separate upward flight enabled by moveUp. The object faces its
 * travel direction through the sign of its x scale, and rect's x scale is flipped along with it.
 * Speed comes from the boss's speedM and is changed from outside by the slow skill.
 */
using UnityEngine;

public class Boss6Move : MonoBehaviour
{
    private float posL;
    private float posR;

    public bool moveR;
    public bool moveUp;

    public bool isDie;

    public bool isFreeze;

    public bool isBuffEnery;

    public float SpeedMove;
    [SerializeField] private RectTransform rect;

    // Use this for initialization
    void Start()
    {
        SpeedMove = GetComponent<Boss6Manager>().boss.speedM;
        // Starts with negative x scale to match moveR being false, i.e. heading toward -3.
        transform.localScale = new Vector2(-2, 2);
        rect.localScale = new Vector2(-1, 1);
    }

    private void Update()
    {
        if (!isBuffEnery && !isFreeze && !isDie)
        {
            if (!moveR)
            {
                if (transform.position.x > -3f)
                {
                    // SpeedMove units per second; e.g. speedM 2 covers 2 units a second.
                    transform.Translate(new Vector3(-1, 0, 0) * SpeedMove * Time.deltaTime * 1);
                }
                else
                {
                    moveR = true;
                    // Turning right flips both scales positive; the left turn below restores the
                    // negative values.
                    transform.localScale = new Vector2(2, 2);
                    rect.localScale = new Vector2(1, 1);
                }
            }
            else
            {
                if (transform.position.x < 3)
                {
                    transform.Translate(new Vector3(1, 0, 0) * SpeedMove * Time.deltaTime * 1);
                }
                else
                {
                    moveR = false;
                    transform.localScale = new Vector2(-2, 2);
                    rect.localScale = new Vector2(-1, 1);
                }
            }

        }

        // The upward flight runs regardless of the buff, freeze or death flags.
        if (moveUp)
        {
            transform.Translate(new Vector3(0, 1, 0) * SpeedMove * Time.deltaTime * 1);
            // Once above y = 14 the tutorial animation runs and moveUp is cleared, so it fires
            // only once per flight.
            if(transform.position.y > 14)
            {
                TutorialAnimCtr.This.RunAnim();
                moveUp = false;
            }
        }

    }
}
