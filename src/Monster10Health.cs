/*
 * Keeps health only as the UI bar's fill: each hit subtracts atk over the level-scaled max hp, and
 * the monster dies when the fill reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Monster10Health : MonoBehaviour, IHeathMonster
{
    [SerializeField] private Image imgHealthBar;

    public void Init()
    {
        imgHealthBar.fillAmount = 1;
    }

    public void SubHealth(int atk)
    {
        // e.g. atk 25 against hp 100 removes 0.25 of the bar.
        float amount = (float)atk / (float)GetComponent<Monster10Manager>().monsEdit.hp;
        imgHealthBar.fillAmount -= amount;
        // Image.fillAmount is clamped to 0..1, so overkill damage still ends at exactly 0.
        if(imgHealthBar.fillAmount <= 0)
        {
            GetComponent <Monster10Manager>().MonsterDie();
            
        }
    }

    public void TakeDamages(int damages)
    {
        print(damages);
        SubHealth(damages);
    }

}
