/*
 * Applies and removes the freeze and slow skill effects in response to broadcast events registered
 * at Awake. Freeze shows its overlay sprite, stops Boss2Move and pauses the move animator. Slow
 * shows its overlay and cuts movement speed to a quarter of the base.
 */
using UnityEngine;
using ObServerDispatcher;

public class Boss2TakeSkillManager : MonoBehaviour
{
    [SerializeField]
    SpriteRenderer sprRenderFreeze;
    [SerializeField]
    SpriteRenderer sprRenderSlow;
    [SerializeField]
    Animator animMove;
    void Awake()
    {
        this.RegisterListener(EventID.Run_Skill_Freeze, (sender, param) => {
            TakeSkillFreeze();
        });
        this.RegisterListener(EventID.End_Skill_Freeze, (sender, param) => {
            RemoveSkillFreeze();
        });
        this.RegisterListener(EventID.Run_Skill_Slow, (sender, param) => {
            TakeSkillSlow();
        });
        this.RegisterListener(EventID.End_Skill_Slow, (sender, param) => {
            RemoveSkillSlow();
        });
    }

    void TakeSkillFreeze()
    {
        sprRenderFreeze.enabled = true;
        GetComponent<Boss2Move>().isFreeze = true;
        // Animator speed 0 pauses the animation; removal sets it back to 1, not to any earlier
        // value.
        animMove.speed = 0;
    }
    public void RemoveSkillFreeze()
    {
        sprRenderFreeze.enabled = false;
        GetComponent<Boss2Move>().isFreeze = false;
        animMove.speed = 1;
    }
    void TakeSkillSlow()
    {
        sprRenderSlow.enabled = true;
        // This is computed from the base speedM rather than the current speed, so repeated slows
        // don't compound: speedM 2 gives 0.5.
        GetComponent<Boss2Move>().SpeedMove = GetComponent<Boss2Manager>().boss.speedM * 0.25f;
    }
    public void RemoveSkillSlow()
    {
        sprRenderSlow.enabled = false;
        // Restores the stored base speed, which also undoes any slow applied more than once.
        GetComponent<Boss2Move>().SpeedMove = GetComponent<Boss2Manager>().boss.speedM;
    }
}
