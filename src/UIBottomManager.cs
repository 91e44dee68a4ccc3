/*
 * Sets up the bottom game UI. Outside the "Trial" scene it logs the current mission name and
 * requests an interstitial ad load. Its buttons open the money shop or request a pause.
 */
using UnityEngine;
using ObServerDispatcher;
using UnityEngine.SceneManagement;

public class UIBottomManager : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        if (SceneManager.GetActiveScene().name != "Trial")
        {
            Immortal.instance.LogLevel(Manager.Instance.curentMission.missionName);
            InterstitialAds.instance.LoadAd();
        }
    }
	
    public void ClickBtnCash()
    {
        SoundManager.Instance.ButtonSound();
        MoneyShop.instance.OpenMoneyShop();
        // Opening the money shop also pauses the game.
        this.PostEvent(EventID.Game_Set_Pause);
    }
	public void ClickPause()
    {
        SoundManager.Instance.ButtonSound();
        this.PostEvent(EventID.ClickBtn_Set_Pause);
	}
}
