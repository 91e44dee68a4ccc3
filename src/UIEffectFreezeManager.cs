/*
 * Shows a full-screen freeze overlay while the freeze skill runs. Run_Skill_Freeze enables the
 * image and End_Skill_Freeze disables it, and the event payload is ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using ObServerDispatcher;

public class UIEffectFreezeManager : MonoBehaviour
{
    [SerializeField]
    Image imgEffect;

    /// <summary>
    /// These handlers are kept as fields so the same delegate instances stay referenced after
    /// registration.
    /// </summary>
    System.Action<Component, object> atShow;
    System.Action<Component, object> atHiden;
    void Awake()
    {
        atShow = (sender, param) =>
        {
            Show();
        };

        atHiden = (sender, param) =>
        {
            Hiden();
        };
        // Dang ky den su kien
        this.RegisterListener(EventID.Run_Skill_Freeze, atShow);
        this.RegisterListener(EventID.End_Skill_Freeze, atHiden);
    }
    void Show()
    {
        imgEffect.enabled = true;
    }
    void Hiden()
    {
        imgEffect.enabled = false;
    }
}
