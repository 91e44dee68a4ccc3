/*
 * Runs the victory screen. Init rates the win by the character's remaining health, plays the
 * matching star animation, shows and grants a gold reward and reports the result through GameEnd.
 * It then wires the restart, next-mission and mission-select buttons to their scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VictoryPanelManager : MonoBehaviour {

    int hpCharacterRemain;
    int hpfull;
    
    [SerializeField]
    Text txtDesc;
    [SerializeField]
    Button btnNextMission;
    [SerializeField]
    Button BtnRestartMission;
    [SerializeField]
    Button btnChooseMission;
    [SerializeField]
    Animator anm;

    /// <summary>
    /// Each call adds another listener to every button, so Init is meant to run once per panel.
    /// </summary>
    public void Init ()
    {
        CaculatorStar();

        RestartMisson();
        NextMisson();
        ChooseMisson();
    }

    void CaculatorStar()
    {
        hpCharacterRemain = Character_Manager.This.gameObject.GetComponent<OnCharacterHeathControll>().health;
        hpfull = Character_Manager.This.uchar.health;
        // The star rating uses the share of health left: above 0.66 gives 3 stars, above 0.33
        // gives 2, and anything else gives 1. For example, with a full health of 300 and 100 left,
        // 0.333 is above 0.33, so the win earns 2 stars and 200 gold.
        float rai = (float)hpCharacterRemain/(float)hpfull;
        int gift;
        if (rai > 0.66f)
        {
            print("win3");
            anm.SetTrigger("win3");
            print("win3_1");
            // thuong 3 sao

            gift = (int)hpCharacterRemain * 3;
            if (Singleton<Manager>.Instance.strLanguage == "vi")
            {
                txtDesc.text = "THƯỞNG " + gift.ToString();
            }else
            {
                txtDesc.text = "REWARD " + gift.ToString();
            } 
            Singleton<Manager>.Instance.GiftGold(gift);
            // GameEnd receives the current map's id, the mission index, the star count and true.
            Singleton<Manager>.Instance.GameEnd(Singleton<Manager>.Instance.maps[Singleton<Manager>.Instance.playerProfile.currentMapIndex].id, Singleton<Manager>.Instance.missionIndex, 3, true);
        }
        else if (rai > 0.33f)
        {
            anm.SetTrigger("win2");
            // thuong 2 sao
            gift = (int)hpCharacterRemain * 2;
            if (Singleton<Manager>.Instance.strLanguage == "vi")
            {
                txtDesc.text = "THƯỞNG " + gift.ToString();
            }
            else
            {
                txtDesc.text = "REWARD " + gift.ToString();
            }
            Singleton<Manager>.Instance.GiftGold(gift);
            Singleton<Manager>.Instance.GameEnd(Singleton<Manager>.Instance.maps[Singleton<Manager>.Instance.playerProfile.currentMapIndex].id, Singleton<Manager>.Instance.missionIndex, 2, true);
        }
        else
        {
            anm.SetTrigger("win1");
            gift = (int)hpCharacterRemain * 1;
            if (Singleton<Manager>.Instance.strLanguage == "vi")
            {
                txtDesc.text = "THƯỞNG " + gift.ToString();
            }
            else
            {
                txtDesc.text = "REWARD " + gift.ToString();
            }
            Singleton<Manager>.Instance.GiftGold(gift);
            Singleton<Manager>.Instance.GameEnd(Singleton<Manager>.Instance.maps[Singleton<Manager>.Instance.playerProfile.currentMapIndex].id, Singleton<Manager>.Instance.missionIndex, 1, true);
        }
    }

    void RestartMisson()
    {
        BtnRestartMission.onClick.AddListener(()=>
        {
            SoundManager.Instance.ButtonSound();
            // Steps the mission index back by one. From index 0 it wraps to index 5 of the
            // previous map, so map 2 mission 0 becomes map 1 mission 5.
            if (Singleton<Manager>.Instance.missionIndex == 0)
            {
                Singleton<Manager>.Instance.missionIndex = 5;
                Singleton<Manager>.Instance.playerProfile.currentMapIndex -= 1;
            }
            else
            {
                Singleton<Manager>.Instance.missionIndex -= 1;
            }

            Singleton<Manager>.Instance.curentMission = Singleton<Manager>.Instance.maps[Singleton<Manager>.Instance.playerProfile.currentMapIndex].list_Mission[Singleton<Manager>.Instance.missionIndex];
            // Reloads the current scene by its build index with the mission that was just
            // selected.
            SceneManager.LoadScene(Application.loadedLevel);
        });
    }

    void NextMisson()
    {
        btnNextMission.onClick.AddListener(()=>
        {
            SoundManager.Instance.ButtonSound();
            // Only mission "m6-6" on the map with id "map6" leads to the EndGame scene, and every
            // other win returns to UIMission.
            if (Singleton<Manager>.Instance.maps[Singleton<Manager>.Instance.playerProfile.currentMapIndex].id == "map6")
            {
                if (Singleton<Manager>.Instance.curentMission.id == "m6-6")
                {
                    SceneManager.LoadScene("EndGame");
                }
                else
                {
                    SceneManager.LoadScene("UIMission");
                }
            }
            else
            {
                SceneManager.LoadScene("UIMission");
            }
            

        });
    }

    void ChooseMisson()
    {
        btnChooseMission.onClick.AddListener(()=>
        {
            SoundManager.Instance.ButtonSound();
            SceneManager.LoadScene("UIMission");
        });
    }
}
