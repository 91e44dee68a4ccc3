/*
 * Stores armor, heath and characterType as public ints, each filled from the matching constructor
 * argument.
 */
using UnityEngine;

public class BaseCharacterStreng
{
    public int armor;
    public int heath;
    public int characterType;

    public BaseCharacterStreng(int _armor, int _heath, int _characterType)
    {
        armor = _armor;
        heath = _heath;
        characterType = _characterType;
    }
}
