using UnityEngine;

/// <summary>
/// Sits on an attack point; turn tells which way a monster faces when attacking from it
/// (0 and 1 left, 2 right).
/// </summary>
public class PoinElementAttack : MonoBehaviour
{
    [SerializeField]
    int turn;

    public int GetTurnAttack()
    {
        return turn;
    }
}
