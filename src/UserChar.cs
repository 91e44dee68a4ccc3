/// <summary>
/// A character the player owns, with its raised stats; isActive marks the one in play.
/// </summary>
[System.Serializable]
public class UserChar
{
    public string charId;
    public bool isActive;

    public int health;
    public int defence;
    public int attack;
}
