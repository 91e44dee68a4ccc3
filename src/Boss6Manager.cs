/*
 * Runs the sixth boss's lifecycle: Awake loads its Monster data by id, then Start begins repeating
 * timers that swap the two lightning sprites and periodically trigger an energy buff. The buff
 * pauses Boss6Move's patrol until ActiveSkillSuperShield is called, which makes the boss ignore
 * damage for seven seconds while its shield sprite flickers. Damage otherwise goes to
 * Boss6HealthCtr with a brief tint. BossDie cancels timers and coroutines, stops spawning,
 * disables the collider and lightning, and plays the die animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss6Manager : MonoBehaviour
{
    [SerializeField] private string id;
    [SerializeField] private SpriteRenderer sprLightningR;
    [SerializeField] private SpriteRenderer sprLightningL;
    [SerializeField] private Color colorDame;

    public Monster boss;
    [SerializeField] private Animator anm;
    [SerializeField] private Sprite[] shield;
    [SerializeField] private Sprite[] lightning;
    [SerializeField] private SpriteRenderer superShield;
    [SerializeField] private SpriteRenderer Body;
    [SerializeField] private BoxCollider2D box2d;

    private bool isSuperShield;
    private bool isDie;

    private void Awake()
    {
        boss = Manager.Instance.GetMonsterById(id);
    }

    void Start()
    {
        Init();
    }

    public void Init()
    {
        // The interval is drawn once here, not per tick, so each side keeps one fixed flicker rate
        // between 0.1 and 0.3 seconds.
        InvokeRepeating("LightningR", 0, Random.Range(.1f, .3f));
        InvokeRepeating("LightningL", 0, Random.Range(.1f, .3f));
        // First buff after 5 to 10 seconds, then repeating at a fixed 15 to 20 second interval
        // chosen here.
        InvokeRepeating("BuffEnery", Random.Range(5f, 10f), Random.Range(15f, 20f));
        GetComponent<Boss6Atk>().Init();
        anm.speed = boss.speedAnim;
    }

    void LightningR()
    {
        int x = Random.Range(0, lightning.Length);
        sprLightningR.sprite = lightning[x];
    }

    void LightningL()
    {
        int x = Random.Range(0, lightning.Length);
        sprLightningL.sprite = lightning[x];

        if (isSuperShield)
        {
            // The integer Random.Range excludes its upper bound, so only shield[0] and shield[1]
            // are picked.
            superShield.sprite = shield[Random.Range(0,2)];
        }
    }

    void BuffEnery()
    {
        GetComponent<Boss6Move>().isBuffEnery = true;
        anm.SetTrigger("buff");
    }

    public void BossDie()
    {
        // CancelInvoke with no arguments stops all three repeating timers on this component.
        CancelInvoke();
        StopAllCoroutines();
        GetComponent<Boss6Atk>().StopSpawn();
        isDie = true;
        box2d.enabled = false;
        GetComponent<Boss6Move>().isDie = true;
        sprLightningR.enabled = false;
        sprLightningL.enabled = false;
        anm.SetTrigger("die");
    }

    public void ActiveSkillSuperShield()
    {
        isSuperShield = true;
        // Alpha 1 shows the shield; RemoveSuperShield sets alpha back to 0.
        superShield.color = new Color(1, 1, 1, 1);
        GetComponent<Boss6Move>().isBuffEnery = false;

        StartCoroutine("RemoveSuperShield");
    }

    IEnumerator RemoveSuperShield()
    {
        yield return new WaitForSeconds(7);
        isSuperShield = false;
        superShield.color = new Color(1, 1, 1, 0);
    }

    public void TakeDamages(int atk)
    {
        // Hits during the shield or after death are dropped entirely: no health loss and no tint.
        if (!isSuperShield && !isDie)
        {
            GetComponent<Boss6HealthCtr>().SubHealth(atk);
            StartCoroutine("ChangeColor");
        }
    }

    IEnumerator ChangeColor()
    {
        Body.material.color = colorDame;
        yield return new WaitForSeconds(.05f);
        Body.material.color = new Color(1, 1, 1);
    }
}
