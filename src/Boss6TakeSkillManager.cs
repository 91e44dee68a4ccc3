/*
 * Applies the global freeze and slow skills to a boss moved by Boss6Move. Awake subscribes to four
 * dispatcher events, each start event paired with an end event. Freeze shows an overlay sprite,
 * sets the mover's freeze flag and stops the move animator. Slow shows a second overlay and sets
 * the mover speed to a quarter of the boss's base speedM.
 */
using ObServerDispatcher;

using UnityEngine;

public class Boss6TakeSkillManager : MonoBehaviour
{
    [SerializeField] private SpriteRenderer sprRenderFreeze;
    [SerializeField] private SpriteRenderer sprRenderSlow;
    [SerializeField] private Animator animMove;

    private void Awake()
    {
        this.RegisterListener(EventID.Run_Skill_Freeze, (sender, param) =>
        {
            TakeSkillFreeze();
        });
        this.RegisterListener(EventID.End_Skill_Freeze, (sender, param) =>
        {
            RemoveSkillFreeze();
        });

        this.RegisterListener(EventID.Run_Skill_Slow, (sender, param) =>
        {
            TakeSkillSlow();
        });
        this.RegisterListener(EventID.End_Skill_Slow, (sender, param) =>
        {
            RemoveSkillSlow();
        });
    }

    private void TakeSkillFreeze()
    {
        sprRenderFreeze.enabled = true;
        GetComponent<Boss6Move>().isFreeze = true;
        // Animator speed 0 holds the current pose; RemoveSkillFreeze sets it back to 1.
        animMove.speed = 0;
    }

    public void RemoveSkillFreeze()
    {
        sprRenderFreeze.enabled = false;
        GetComponent<Boss6Move>().isFreeze = false;
        animMove.speed = 1;
    }

    private void TakeSkillSlow()
    {
        sprRenderSlow.enabled = true;
        // Scales the base speedM, not the current speed, so repeated slow events still give 0.25x;
        // e.g. speedM 8 gives 2.
        GetComponent<Boss6Move>().SpeedMove = GetComponent<Boss6Manager>().boss.speedM * 0.25f;
    }

    public void RemoveSkillSlow()
    {
        sprRenderSlow.enabled = false;
        // Restores the base speedM from the boss data rather than a saved value.
        GetComponent<Boss6Move>().SpeedMove = GetComponent<Boss6Manager>().boss.speedM;
    }
}
