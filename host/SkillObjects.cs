using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    // The skill objects of the gameplay scenes (Map1, Trial): the skill timers, the air strike and the revive
    // bolt with their clips, the freeze overlay, and the skill list with its six buttons (active at load so they
    // hear Create_New_Game; ListSkillCtrl hides the list in its Start).
    public static class SkillObjects
    {
        static readonly string[] names = { "SuperGun", "Shield", "Slow", "Freeze", "AirStrike", "Heal" };

        public static void Build()
        {
            GameObject skills = Editor.Obj("Skills", Gameplay.World);
            SkillManager manager = Editor.Obj("SkillManager", skills).AddComponent<SkillManager>();
            Editor.Set(manager, "Time_Skill_SuperGun", 8f, "Time_Skill_SuperShield", 6f, "Time_Skill_Slow", 6f, "Time_Skill_Freeze", 5f);

            GameObject air = Editor.Obj("AirStrike", skills, 0f, 2f);
            RuntimeAnimatorController clips = Editor.Anim(air);
            clips.AddClip("run", 1f, false).OnTrigger("run").Event(0f, "PlaySound").Event(0.5f, "SetDame");
            Editor.Set(air.AddComponent<SkillAirManager>(), "anm", air.GetComponent<Animator>());

            // The revive bolt: its animator is off until Run_Skill_Bolt; the clip switches on the plasma that
            // sweeps the field, plays the sound and ends by switching both off.
            GameObject bolt = Editor.Obj("Bolt", skills);
            clips = Editor.Anim(bolt);
            clips.AddClip("bolt", 1f, false).OnEnable().Event(0f, "On").Event(0.1f, "CallSound").Event(1f, "Off")
                .Event(1f, "EventAnim_EndAnim");
            Animator boltAnim = bolt.GetComponent<Animator>();
            boltAnim.enabled = false;
            Editor.Set(bolt.AddComponent<Bolt_Skill_Manager>(), "anm", boltAnim);
            GameObject plasma = Editor.Inactive(Editor.Obj("Plasma", bolt, 0f, 1f));
            plasma.AddComponent<BoxCollider2D>().size = new Vector2(12f, 14f);
            plasma.AddComponent<Plasma_Attack_Ctrl>();
            bolt.AddComponent<ClipActive>().target = plasma;

            Image freeze = Editor.Image("FreezeEffect", Gameplay.Canvas, "Effect/freeze");
            freeze.enabled = false;
            Editor.Set(freeze.gameObject.AddComponent<UIEffectFreezeManager>(), "imgEffect", freeze);

            Button open = Editor.Button("ButtonSkill", Gameplay.Canvas);
            open.GetComponent<Image>().sprite = Editor.Sprite("Icon/skill");
            open.onClick.AddListener(open.gameObject.AddComponent<ButtonChooseSkillCtrl>().EventClickButton);

            GameObject list = Editor.Obj("ListSkill", Gameplay.Canvas);
            GameObject content = Editor.Obj("Content", list);
            Editor.Anim(content).AddClip("hide", 0.3f, false).WhenInt("States", 0).Event(0.3f, "AnimEvent");
            content.AddComponent<ContentListSkillManager>();
            Editor.Set(list.AddComponent<ListSkillCtrl>(), "cont", content);
            for (int i = 0; i < names.Length; i++)
            {
                Button b = Editor.Button(names[i], content);
                BtnSkillManager skill = b.gameObject.AddComponent<BtnSkillManager>();
                Editor.Set(skill, "skillId", "skill" + (i + 1), "iconSkill", b.GetComponent<Image>(), "numb", Editor.Text("Count", b.gameObject, "0"));
                b.onClick.AddListener(skill.Click);
            }
        }

    }

    // Stands in for an animation curve on a child's active flag: clip events call On and Off.
    public class ClipActive : MonoBehaviour
    {
        public GameObject target;

        public void On() { target.SetActive(true); }

        public void Off() { target.SetActive(false); }
    }
}
