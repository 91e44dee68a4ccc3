/*
 * Chooses the walk or attack animation for a Monster11 by setting the animator's integer parameter
 * States and mirroring the x scale. SetAnimMove compares the new and previous positions: mostly
 * vertical motion plays state 2, horizontal motion plays state 1 facing left or right.
 * SetAnimAttack maps 0, 1 and 2 to states 3, 4 and 3, the last one mirrored. Init stores the
 * animator speed applied on each move.
 */
using UnityEngine;

public class Monster11Anim : MonoBehaviour {

    private const string State = "States";
    public Animator anim;
    private float speedAnim;
    Vector3 scale;

    public void SetAnimMove(Vector3 position, Vector3 lastposition)
    {
        // SetAnimAttack reuses the scale cached here, so it keeps the magnitudes from the last
        // SetAnimMove call.
        scale = transform.localScale;
        if (anim == null)
        {
            anim = GetComponent<Animator>();
        }
        anim.speed = speedAnim;
        // e.g. dir (0.2, -1) counts as vertical; dir (-1, 0.5) is a left move.
        var dir = position - lastposition;
        // Up or down movement?
        if (Mathf.Abs(dir.y) > Mathf.Abs(dir.x))
            AnimMoveDown();
        else if (dir.x < 0)
            AnimMoveLeft();
        else
            AnimMoveRight();
    }

    public void Init(float speed)
    {
        speedAnim = speed;
    }

    private void AnimMoveDown()
    {
        anim.SetInteger(State, 2);
    }

    private void AnimMoveLeft()
    {
        // Positive x scale is the left-facing pose; the right-facing pose negates it.
        transform.localScale = new Vector3(Mathf.Abs(scale.x), scale.y, scale.z);
        anim.SetInteger(State, 1);
    }

    private void AnimMoveRight()
    {
        transform.localScale = new Vector3(Mathf.Abs(scale.x) * -1, scale.y, scale.z);
        anim.SetInteger(State, 1);
    }

    public void SetAnimAttack(int value)
    {
        print(value);
        switch (value)
        {
            case (0):
                transform.localScale = new Vector3(Mathf.Abs(scale.x), scale.y, scale.z);
                anim.SetInteger(State, 3);
                break;
            case (1):
                transform.localScale = new Vector3(Mathf.Abs(scale.x), scale.y, scale.z);
                anim.SetInteger(State, 4);
                break;
            case (2):
                transform.localScale = new Vector3(Mathf.Abs(scale.x) * -1, scale.y, scale.z);
                anim.SetInteger(State, 3);
                break;
            // Any other value leaves the animator and scale unchanged.
            default:
                break;
        }
    }
}
