/*
 * Plays a tutorial animation with game time frozen, and returns to the UIMenu scene when Click is
 * called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TutorialAnimCtr : MonoBehaviour
{
    [SerializeField]
    private Animator anm;
    public static TutorialAnimCtr This;
    void Awake()
    {
        if (This == null)
        {

            This = this;
        }
        else Destroy (this);
    }
    public void RunAnim()
    {
        // A timeScale of 0 stops scaled time, so the Animator advances only if it runs on unscaled
        // time.
        Time.timeScale = 0;
        anm.SetTrigger ("run");
    }
    public void Click(){
        SceneManager.LoadScene ("UIMenu");
        // timeScale is global and persists across scene loads, so it is reset here to unfreeze the
        // menu.
        Time.timeScale = 1;
    }
}
