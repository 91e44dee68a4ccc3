// Stand-in for the rewarded video ad service: logs what was asked, shows and gives nothing.
using UnityEngine;

public class AdsController : MonoBehaviour
{
    public static AdsController instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowAdsVideo() { EngineHost.Write("ads: show video"); }
}
