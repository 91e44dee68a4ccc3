/*
 * Shows a hit effect at a given position by turning on its sprite and animator. Hiden turns both
 * off and moves the object back to the origin.
 */
using UnityEngine;

public class HitMonsterCtr : MonoBehaviour {

    public Animator anm;
    [SerializeField]
    SpriteRenderer sprRender;

    public void Init(Vector3 pos) {
        sprRender.enabled = true;
        anm.enabled = true;
        transform.position = pos;
    }

    public void Hiden() {
        sprRender.enabled = false;
        anm.enabled = false;
        transform.position = Vector3.zero;
    }
}
