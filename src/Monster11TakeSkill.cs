using UnityEngine;
using ObServerDispatcher;

/// <summary>
/// Applies global freeze and slow events to this monster's speed, animation and overlay sprites.
/// </summary>
public class Monster11TakeSkill : MonoBehaviour
{

    [SerializeField]
    private SpriteRenderer sprRenderFreeze, sprRenderSlow;

    void Awake()
    {

        this.RegisterListener(EventID.Run_Skill_Freeze, (sender, param) => TakeSkillFreeze());
        this.RegisterListener(EventID.End_Skill_Freeze, (sender, param) => RemoveSkillFreeze());

        this.RegisterListener(EventID.Run_Skill_Slow, (sender, param) => TakeSkillSlow());
        this.RegisterListener(EventID.End_Skill_Slow, (sender, param) => RemoveSkillSlow());
    }

    void TakeSkillFreeze()
    {
        sprRenderFreeze.enabled = true;
        // Freeze zeroes move and animation speed; removal restores both from MonsterBuff, the move
        // speed at a quarter while slow is on.
        this.GetComponent<Monster11Move>().speedMove = 0;
        this.GetComponentInChildren<Monster11Anim>().anim.speed = 0;
    }
    public void RemoveSkillFreeze()
    {
        sprRenderFreeze.enabled = false;
        this.GetComponent<Monster11Move>().speedMove = this.GetComponent<Monster11Manager>().MonsterBuff.speedM * (sprRenderSlow.enabled ? 0.25f : 1f);
        this.GetComponentInChildren<Monster11Anim>().anim.speed = this.GetComponent<Monster11Manager>().MonsterBuff.speedAnim;
    }

    void TakeSkillSlow()
    {
        sprRenderSlow.enabled = true;
        // Slow moves at a quarter of base speed: speedM 4 becomes 1. A frozen monster stays still.
        this.GetComponent<Monster11Move>().speedMove = sprRenderFreeze.enabled ? 0 : this.GetComponent<Monster11Manager>().MonsterBuff.speedM * 0.25f;
    }
    public void RemoveSkillSlow()
    {
        sprRenderSlow.enabled = false;
        // Restores full base speed, unless the monster is still frozen.
        this.GetComponent<Monster11Move>().speedMove = sprRenderFreeze.enabled ? 0 : this.GetComponent<Monster11Manager>().MonsterBuff.speedM;
    }
}
