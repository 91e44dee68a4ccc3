/*
 * Subscribes in Start to the global skill events for a Monster10: freeze shows the overlay sprite
 * and sets the mover's freeze flag, slow cuts the current speed to a quarter, and ending slow
 * restores the base monsOri speedM.
 */
using ObServerDispatcher;
using UnityEngine;

public class Monster10TakeSkill : MonoBehaviour
{
    [SerializeField] private SpriteRenderer sprRender;
    // Use this for initialization
    void Start()
    {
        this.RegisterListener(EventID.Run_Skill_Freeze, (sender, param) =>
        {
            sprRender.enabled = true;
            GetComponent<Monster10Move>().isFreeze = true;
        });
        this.RegisterListener(EventID.End_Skill_Freeze, (sender, param) =>
        {
            sprRender.enabled = false;
            GetComponent<Monster10Move>().isFreeze = false;
        });
        this.RegisterListener(EventID.Run_Skill_Slow, (sender, param) =>
        {
            // Multiplies the current speed, so a second slow before the end event gives 1/16 of
            // the original.
            GetComponent<Monster10Move>().speed *= 0.25f;
        });
        this.RegisterListener(EventID.End_Skill_Slow, (sender, param) =>
        {
            // Resets to the unscaled base speed, whatever slows were applied.
            GetComponent<Monster10Move>().speed = GetComponent<Monster10Manager>().monsOri.speedM;
        });
    }

}
