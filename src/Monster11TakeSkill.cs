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
        // Freeze zeroes move and animation speed; removal restores both from MonsterBuff.
        this.GetComponent<Monster11Move>().speedMove = 0;
        this.GetComponentInChildren<Monster11Anim>().anim.speed = 0;
    }
    public void RemoveSkillFreeze()
    {
        sprRenderFreeze.enabled = false;
        this.GetComponent<Monster11Move>().speedMove = this.GetComponent<Monster11Manager>().MonsterBuff.speedM;
        this.GetComponentInChildren<Monster11Anim>().anim.speed = this.GetComponent<Monster11Manager>().MonsterBuff.speedAnim;
    }

    void TakeSkillSlow()
    {
        sprRenderSlow.enabled = true;
        // Slow moves at a quarter of base speed: speedM 4 becomes 1.
        this.GetComponent<Monster11Move>().speedMove = this.GetComponent<Monster11Manager>().MonsterBuff.speedM * 0.25f;
    }
    public void RemoveSkillSlow()
    {
        sprRenderSlow.enabled = false;
        // Removing either effect restores full base speed, even if the other is still active.
        this.GetComponent<Monster11Move>().speedMove = this.GetComponent<Monster11Manager>().MonsterBuff.speedM;
    }
}
