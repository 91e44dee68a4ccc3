/*
 * Flickers the lightning sprite by swapping in a random entry of the lightning array every 0.1
 * seconds, starting from Start.
 */
using UnityEngine;

public class BulletBoss6Ctr : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer sprLighrning;
    [SerializeField]
    private Sprite[] lightning;

    void Start()
    {
        InvokeRepeating("LightningR", .1f, .1f);
    }
    void LightningR()
    {
        int rdm = Random.Range(0, lightning.Length);
        sprLighrning.sprite = lightning[rdm];
    }
}
