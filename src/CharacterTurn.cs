/*
 * Turns the character toward a touch point sent with Character_Turn. Start picks the sprite set
 * that matches the first active character. Each touch rotates the body and posts Gun_Play_Anim
 * only when the angle is in the firing range. It then swaps the leg sprite by direction.
 */
using UnityEngine;
using ObServerDispatcher;

public class CharacterTurn : MonoBehaviour
{
    private Vector2 position;

    [SerializeField]private SpritesUser[] sprLeng;
    private SpritesUser sprUser;
    [SerializeField]private SpriteRenderer sprRenderLeng, sprRenderRole;

    void Start()
    {
        this.RegisterListener(EventID.Character_Turn, (sender, param) => CallBack(param));
        // The position is cached once, so later moves of this object don't change the origin used
        // for aiming.
        position = this.transform.position;

        foreach (UserChar u in Singleton<Manager>.Instance.playerProfile.userChars)
        {
            if (u.isActive)
            {
                foreach (SpritesUser s in sprLeng)
                {
                    if (s.charid == u.charId)
                    {
                        this.sprUser = s;
                        break;
                    }
                }
                SoundManager.Instance.CharacterInit(u.charId);
                sprRenderLeng.sprite = sprUser.normal;
                sprRenderRole.sprite = sprUser.Role;
                break;
            }
        }
    }

    void CallBack(object param)
    {
        sprRenderRole.sprite = sprUser.Role;
        Vector2 touch = (Vector2)param;

        Vector2 def = touch - position;
        
        // Atan2 gives -180..180 degrees; a touch straight above the character gives 90.
        float eulerZ = Mathf.Atan2(def.y, def.x) * Mathf.Rad2Deg;

        if (eulerZ < 160 && eulerZ > 20)
        {
            try
            {
                this.PostEvent(EventID.Gun_Play_Anim, eulerZ);
            }
            catch (System.Exception e)
            {
                print(e.Message);
            }
            // Subtracting 90 makes straight up (90) a zero rotation; an angle of 45 tilts the body
            // by -45.
            this.GetComponent<Transform>().eulerAngles = new Vector3(0, 0, eulerZ - 90);
        }
        // Below the character on the left (under -90 degrees) faces left like above on the left.
        if (eulerZ < -90) eulerZ += 360;
        // Between 120 and 130 degrees no branch matches and the previous leg sprite stays; angles
        // outside 20..160 still reach this step.
        if (eulerZ <= 50)
        {
            sprRenderLeng.sprite = sprUser.R;
        }
        else if (eulerZ <= 120)
        {
            sprRenderLeng.sprite = sprUser.normal;
        }

        else if (eulerZ > 130)
        {
            sprRenderLeng.sprite = sprUser.L;
        }
    }

    /// <summary>
    /// Serializable so the sprLeng entries can be filled in the Inspector, one per charid.
    /// </summary>
    [System.Serializable]
    public class SpritesUser
    {
        public string charid;
        public Sprite normal, R, L, Role;
        public SpritesUser(string _charid, Sprite _n, Sprite _r, Sprite _l, Sprite _Role)
        {
            this.charid = _charid;
            this.normal = _n;
            this.R = _r;
            this.L = _l;
            this.Role = _Role;
        }
    }
}
