using System.Collections.Generic;

/// <summary>
/// What is saved of the player: money, progress (map and mission index), owned characters, guns
/// and skills, and the best stars of each mission (index map * 6 + mission, 0 = not won).
/// </summary>
[System.Serializable]
public class PlayerProfile
{
    public int gold;
    public int diamond;

    public int currentMapIndex;
    public int missionIndex;

    public List<UserChar> userChars = new List<UserChar>();
    public List<UserGun> userGuns = new List<UserGun>();
    public List<UserSkill> userSkills = new List<UserSkill>();

    public List<int> missionStars = new List<int>();

    /// <summary>
    /// Groups thousands with commas: 1234567 gives "1,234,567".
    /// </summary>
    public string NumberToString(int n)
    {
        return n.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
    }
}
