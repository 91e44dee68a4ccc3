/// <summary>
/// A skill the player owns and how many charges of it are left.
/// </summary>
[System.Serializable]
public class UserSkill
{
    public string skillId;
    public int numb;
}
