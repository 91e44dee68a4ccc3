using UnityEngine;
using ObServerDispatcher;

/// <summary>
/// Applies freeze and slow effects to this monster's speed and animation through skill events.
/// </summary>
public class Monster8TakeSkill : MonoBehaviour {


    [SerializeField]
    SpriteRenderer sprRenderFreeze;
    [SerializeField]
    SpriteRenderer sprRenderSlow;

    void Awake()
    {
        // The lambdas are not stored, so these listeners cannot be removed later.
        this.RegisterListener(EventID.Run_Skill_Freeze, (sender, param) => TakeSkillFreeze());
        this.RegisterListener(EventID.End_Skill_Freeze, (sender, param) => RemoveSkillFreeze());

        this.RegisterListener(EventID.Run_Skill_Slow, (sender, param) => TakeSkillSlow());
        this.RegisterListener(EventID.End_Skill_Slow, (sender, param) => RemoveSkillSlow());
    }

    void TakeSkillFreeze()
    {
        sprRenderFreeze.enabled = true;
        // Freeze sets speed to 0; removing it restores full speed, or a quarter while slow is on.
        GetComponent<Monster8Move>().speedMove = 0;
        GetComponent<Monster8Anim>().anim.speed = 0f;
    }

    public void RemoveSkillFreeze()
    {
        sprRenderFreeze.enabled = false;
        GetComponent<Monster8Move>().speedMove = GetComponent<Monster8Manager>().monster.speedM * (sprRenderSlow.enabled ? 0.25f : 1f);
        GetComponent<Monster8Anim>().anim.speed = GetComponent<Monster8Manager>().monster.speedAnim;
    }

    private void TakeSkillSlow()
    {
        sprRenderSlow.enabled = true;
        // Slow moves at a quarter speed. Example: speedM 2 gives 0.5. A frozen monster stays still.
        GetComponent<Monster8Move>().speedMove = sprRenderFreeze.enabled ? 0 : (GetComponent<Monster8Manager>().monster.speedM) * 0.25f;
    }

    public void RemoveSkillSlow()
    {
        sprRenderSlow.enabled = false;
        // Restores full speed, unless the monster is still frozen.
        GetComponent<Monster8Move>().speedMove = sprRenderFreeze.enabled ? 0 : GetComponent<Monster8Manager>().monster.speedM;
    }

}
