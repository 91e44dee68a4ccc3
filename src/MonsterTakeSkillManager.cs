/*
 * Applies the broadcast freeze and slow skills to a regular monster by changing its move and
 * animation speeds and showing an overlay sprite for each. The two sprites' enabled flags are this
 * class's only record of which effects are active, so every handler derives the speed from both.
 * It matches Monster8TakeSkill for the other monster type.
 */
using UnityEngine;
using ObServerDispatcher;

public class MonsterTakeSkillManager : MonoBehaviour
{
    [SerializeField]
    SpriteRenderer sprRenderFreeze;
    [SerializeField]
    SpriteRenderer sprRenderSlow;

    void Awake()
    {
        this.RegisterListener(EventID.Run_Skill_Freeze, (sender, param) => TakeSkillFreeze());
        this.RegisterListener(EventID.End_Skill_Freeze, (sender, param) => RemoveSkillFreeze());

        this.RegisterListener(EventID.Run_Skill_Slow, (sender, param) => TakeSkillSlow());
        this.RegisterListener(EventID.End_Skill_Slow, (sender, param) => RemoveSkillSlow());
    }

    private void TakeSkillFreeze()
    {
        sprRenderFreeze.enabled = true;
        GetComponent<MonsterMove>().speedMove = 0;
        GetComponent<MonsterAnimCtr>().anim.speed = 0f;
    }

    public void RemoveSkillFreeze()
    {
        sprRenderFreeze.enabled = false;
        // Restores the animation speed, and full move speed or the quarter of a slow still in
        // effect.
        GetComponent<MonsterMove>().speedMove = GetComponent<MonsterManager>().monster.speedM * (sprRenderSlow.enabled ? 0.25f : 1f);
        GetComponent<MonsterAnimCtr>().anim.speed = GetComponent<MonsterManager>().monster.speedAnim;
    }

    private void TakeSkillSlow()
    {
        sprRenderSlow.enabled = true;
        // Quarter speed while slowed; a frozen monster stays still.
        GetComponent<MonsterMove>().speedMove = sprRenderFreeze.enabled ? 0 : (GetComponent<MonsterManager>().monster.speedM) * 0.25f;
    }

    public void RemoveSkillSlow()
    {
        sprRenderSlow.enabled = false;
        // Example: speedM 4, slowed then frozen then unfrozen, gives 1, 0, 1; ending the slow then
        // gives 4.
        GetComponent<MonsterMove>().speedMove = sprRenderFreeze.enabled ? 0 : GetComponent<MonsterManager>().monster.speedM;
    }
}
