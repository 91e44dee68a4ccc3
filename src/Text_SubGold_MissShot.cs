using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the gold a shot cost as "-cost" for a moment, then turns its Text off so
/// ArrayTextSubGoldManager can reuse it.
/// </summary>
public class Text_SubGold_MissShot : MonoBehaviour
{
    [SerializeField]
    float showTime = 0.5f;

    public void SetParament(int cost)
    {
        GetComponent<Text>().text = "-" + cost.ToString();
        CancelInvoke("Hide");
        Invoke("Hide", showTime);
    }

    void Hide()
    {
        GetComponent<Text>().enabled = false;
    }
}
