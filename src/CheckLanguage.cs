/*
 * Sets the attached Text once at Start: str_vi when the manager's language code is "vi", str_en
 * for any other value.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckLanguage : MonoBehaviour
{
    [SerializeField] private string str_vi;
    [SerializeField] private string str_en;

    // Use this for initialization
    void Start()
    {
        if (Manager.Instance.strLanguage == "vi")
        {
            GetComponent<Text>().text = str_vi;
        }
        else
        {
            GetComponent<Text>().text = str_en;
        }
    }
}
