using UnityEngine;
using ObServerDispatcher;

/// <summary>
/// Opens the victory or lose panel on result events, plays the matching sound, initializes the
/// panel and shows an interstitial ad; new-game and reset events close the panels.
/// </summary>
public class ResultManager : MonoBehaviour {

    [SerializeField]
    GameObject cont;

    [SerializeField]
    GameObject panelVictory;

    [SerializeField]
    GameObject panelLose;

    /// <summary>
    /// Value handed to the lose popup; it stays 0 until the first new game sets it to 10.
    /// </summary>
    int Diamon;

    void Start()
    {
    }

    void Awake()
    {
        this.RegisterListener(EventID.result_victory, (sender, param) => CallBack_ResultVictory(param));
        this.RegisterListener(EventID.result_lose, (sender, param) => CallBack_ResultLose());

        this.RegisterListener(EventID.Create_New_Game, (sender, param) => CallBack_Event_NewGame());
        this.RegisterListener(EventID.Reset_Close_Result, (sender, param) => CallBack_Event_Reset_Close_Result());
    }

    void CallBack_ResultVictory(object param)
    {
        cont.SetActive(true);
        panelVictory.SetActive(true);

        SoundManager.Instance.MissionComplete();
        print("vitorry");

        panelVictory.GetComponent<VictoryPanelManager>().Init();

        InterstitialAds.instance.ShowAd();
    }

    void CallBack_ResultLose ()
    {
        cont.SetActive(true);
        panelLose.SetActive(true);

        panelLose.GetComponent<LosePopupManager>().Init(Diamon);

        // Doubles after each loss within a game, so successive losses pass 10, 20, 40. Only a new
        // game resets it; Reset_Close_Result leaves it alone.
        Diamon *= 2;

        SoundManager.Instance.MissionFailed();

        InterstitialAds.instance.ShowAd();
    }

    void CallBack_Event_NewGame ()
    {
        panelVictory.SetActive(false);
        panelLose.SetActive(false);
        Diamon = 10;
        cont.SetActive(false);
    }

    void CallBack_Event_Reset_Close_Result ()
    {
        panelVictory.SetActive(false);
        panelLose.SetActive(false);
        cont.SetActive(false);
    }
}
