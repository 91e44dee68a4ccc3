/*
 * Chooses the Animator's integer state and the monster's left-right facing from a move direction
 * or an attack side, and keeps the health bar's scale flip in step with each facing change.
 * Movement code calls SetAnimMove for each new leg and SetAnimAttack once at the target; Init must
 * run first to supply the animation speed.
 */
using UnityEngine;

public class MonsterAnimCtr : MonoBehaviour {

    private const string State = "States";

    public Animator anim;
    private float speedAnim;

    public FixHeathBarMonsterRotate heathBar;

    private Vector3 scale;

    void Start()
    {

    }

    public void SetAnimMove(Vector3 position,Vector3 lastposition)
    {
        // Captured on every move so the facing helpers and SetAnimAttack rebuild the scale from
        // its current magnitude.
        scale = transform.localScale;

        if (anim == null)
        {
            anim = GetComponent<Animator>();
        }
		anim.speed = speedAnim;
        
        var value =  position - lastposition;
        
        // Vertical wins only when strictly larger: a step of (3, -5) gives state 2, while (4, 4)
        // counts as horizontal.
        if(Mathf.Abs(value.y) > Mathf.Abs(value.x))
        {
            AnimMoveDown();
        }
        else
        {
            if(value.x < 0)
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

    void AnimMoveDown()
    {
        anim.SetInteger(State, 2);
    }

    void AnimMoveLeft()
    {
        transform.localScale = new Vector3(Mathf.Abs(scale.x), scale.y, scale.z);
        anim.SetInteger(State, 1);
    }

    void AnimMoveRight()
    {
        transform.localScale = new Vector3(Mathf.Abs(scale.x) * -1.0f, scale.y, scale.z);
        anim.SetInteger(State, 1);
    }

    /// <summary>
    /// Values 0 and 1 face with positive x and 2 with negative x; any other value changes nothing.
    /// </summary>
    public void SetAnimAttack(int value)
    {
		switch(value)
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
			transform.localScale = new Vector3(Mathf.Abs(scale.x) * -1.0f, scale.y, scale.z);
            heathBar.ScaleFixed();
            anim.SetInteger(State, 3);
			break;
		}
    }
}
