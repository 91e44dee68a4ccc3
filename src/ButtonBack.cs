/*
 * Loads the UIMenu scene by name when Click is called, replacing the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonBack : MonoBehaviour
{

    public void Click()
    {
        SceneManager.LoadScene("UIMenu");
    }
}
