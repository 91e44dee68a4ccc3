// Stand-in for the interstitial ad service: logs what was asked and shows nothing.
using UnityEngine;

public class InterstitialAds : MonoBehaviour
{
    public static InterstitialAds instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void LoadAd() { EngineHost.Write("ads: load interstitial"); }

    public void ShowAd() { EngineHost.Write("ads: show interstitial"); }
}
