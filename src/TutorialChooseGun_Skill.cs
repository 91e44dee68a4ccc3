/*
 * Pauses the game through the event dispatcher as soon as this object starts, and lifts the pause
 * when RemovePause is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ObServerDispatcher;

public class TutorialChooseGun_Skill : MonoBehaviour {
    private  bool isDown;   
	// Use this for initialization
	void Start () {
        this.PostEvent(EventID.Game_Set_Pause);
    }
    public void RemovePause()
    {
        this.PostEvent(EventID.Game_Remove_Pause);
    }

}
