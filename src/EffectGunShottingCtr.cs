/*
 * Shows a shot flash for the current gun: Change_Gun swaps the flash sprite, and each
 * Gun_Play_Effect turns the renderer on for 0.05 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ObServerDispatcher;

public class EffectGunShottingCtr : MonoBehaviour
{

    [SerializeField]private Sprite[] sprFire;
    [SerializeField]private Sprite sprSuperFire;
    [SerializeField]private SpriteRenderer sprRender;

    void Awake()
    {
        // Registered in Awake rather than Start, so the listeners exist before other scripts'
        // Start methods can post.
        this.RegisterListener(EventID.Gun_Play_Effect, (sender, param) => CallBack());
        this.RegisterListener(EventID.Change_Gun, (sender, param) => ChangeEffectShot(param));
    }

    void ChangeEffectShot(object param)
    {
        string gun = (string)param;
        // gun1..gun12 map to sprFire[0..11], so sprFire needs twelve entries; supergun uses
        // sprSuperFire; any other id leaves the sprite as it was.
        switch (gun)
        {
            case "gun1":
                sprRender.sprite = sprFire[0];
                break;
            case "gun2":
                sprRender.sprite = sprFire[1];
                break;
            case "gun3":
                sprRender.sprite = sprFire[2];
                break;
            case "gun4":
                sprRender.sprite = sprFire[3];
                break;
            case "gun5":
                sprRender.sprite = sprFire[4];
                break;
            case "gun6":
                sprRender.sprite = sprFire[5];
                break;
            case "gun7":
                sprRender.sprite = sprFire[6];
                break;
            case "gun8":
                sprRender.sprite = sprFire[7];
                break;
            case "gun9":
                sprRender.sprite = sprFire[8];
                break;
            case "gun10":
                sprRender.sprite = sprFire[9];
                break;
            case "gun11":
                sprRender.sprite = sprFire[10];
                break;
            case "gun12":
                sprRender.sprite = sprFire[11];
                break;
            case "supergun":
                sprRender.sprite = sprSuperFire;
                break;
        }
    }

    void CallBack()
    {
        // Each call starts a new coroutine, so an earlier one can turn the renderer off while a
        // later flash is still showing.
        StartCoroutine("ShowEffect");
    }

    IEnumerator ShowEffect()
    {
        GetComponent<SpriteRenderer>().enabled = true;
        // WaitForSeconds uses scaled time, so the flash stays on while Time.timeScale is 0.
        yield return new WaitForSeconds(0.05f);
        GetComponent<SpriteRenderer>().enabled = false;
    }
}
