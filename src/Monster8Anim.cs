/*
 * Drives a monster's Animator through one integer parameter and mirrors the sprite by the sign of
 * its x scale, telling the health bar which way the body faces. Monster8Manager sets playback
 * speed through Init. Monster8Move calls SetAnimMove on each new path leg and SetAnimAttack on
 * arrival, and the manager's invisibility cycle pairs AnimInvisible with RemoveInvisible.
 */
using UnityEngine;

public class Monster8Anim : MonoBehaviour {

    const string State = "Status";
    public Animator anim;

    float speedAnim;
    int animLate;

    public FixHeathBarMonsterRotate heathBar;
    /// <summary>
    /// Scale read at the last SetAnimMove; SetAnimAttack builds its facing from this value.
    /// </summary>
    Vector3 scale;

    void Start()
    {
    }

    public void SetAnimMove(Vector3 position, Vector3 lastposition)
    {
        scale = transform.localScale;

        if (anim == null)
        {
            anim = GetComponent<Animator>();
        }

        // Reapplied on every leg, so the speed given to Init takes effect on the first move.
        anim.speed = speedAnim;

        Vector3 move = position - lastposition;

        // A mostly vertical move sets 2 whether it goes up or down, and a tie goes sideways.
        // Example: move (1, -1) is a tie with positive x, so the right branch runs and flips the
        // sprite.
        if (Mathf.Abs(move.y) > Mathf.Abs(move.x))
        {
            AnimMoveDown();
        }
        else
        {
            if (move.x < 0)
            {
                AnimMoveLeft();
                heathBar.ScaleNormal();
            }
            else
            {
                AnimMoveRight();
                heathBar.ScaleFixed();
            }
        }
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
        transform.localScale = new Vector3(Mathf.Abs(scale.x), scale.y, scale.z);
        anim.SetInteger(State, 1);
    }

    private void AnimMoveRight()
    {
        transform.localScale = new Vector3(Mathf.Abs(scale.x) * -1, scale.y, scale.z);
        anim.SetInteger(State, 1);
    }

    public void AnimInvisible()
    {
        // Saved so RemoveInvisible can return to this state.
        animLate = anim.GetInteger(State);
        print(animLate);
        anim.SetInteger(State, 5);

    }

    public void RemoveInvisible()
    {
        anim.SetInteger(State, animLate);
    }

    public void SetAnimAttack(int value)
    {
        switch (value)
        {
            case 0:
                transform.localScale = new Vector3(Mathf.Abs(scale.x), scale.y, scale.z);
                heathBar.ScaleNormal();
                anim.SetInteger(State, 3);
                break;
            case 1:
                transform.localScale = new Vector3(Mathf.Abs(scale.x), scale.y, scale.z);
                heathBar.ScaleNormal();
                anim.SetInteger(State, 4);
                break;
            case 2:
                transform.localScale = new Vector3(Mathf.Abs(scale.x) * -1, scale.y, scale.z);
                heathBar.ScaleFixed();
                anim.SetInteger(State, 3);
                break;

        }
    }

}
