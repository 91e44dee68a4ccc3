/*
 * Shows the player's diamond and gold totals on the equipment screen and keeps them current
 * through the refresh events. Its buttons return to mission selection or open the money shop.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ObServerDispatcher;

public class UIEquip : MonoBehaviour {
    [SerializeField]
    Text txtDiamon;
    [SerializeField]
    Text txtGold;

    // Use this for initialization
    void Awake () {
        // Registering in Awake means refresh events posted during other components' Start still
        // update the texts.
        this.RegisterListener(EventID.Refresh_Diamon, (sender, param) => RefreshDiamon());
        this.RegisterListener(EventID.Refresh_Gold, (sender, param) => RefreshGold());
    }
	
    void Start()
    {
        // Both totals are filled once here, so they are right before any refresh event arrives.
        Immortal.instance.LogScreen();
        RefreshDiamon();
        RefreshGold();
    }
	public void ButtonBack()
    {
		SoundManager.Instance.ButtonSound();
        SceneManager.LoadScene ("UIMission");
    }
	public void ButtonCash()
	{
		SoundManager.Instance.ButtonSound();
		MoneyShop.instance.OpenMoneyShop ();
	}
    void RefreshDiamon()
    {
        txtDiamon.text = Singleton<Manager>.Instance.playerProfile.diamond.ToString();
    }

    void RefreshGold()
    {
        txtGold.text = Singleton<Manager>.Instance.playerProfile.gold.ToString();
    }
}
