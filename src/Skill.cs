/// <summary>
/// Static data of a skill. price_type: 1 diamond only, 2 gold only, 3 both.
/// </summary>
public class Skill
{
    public string id;

    public string skillName;
    public string skillName_en;

    public string desc;
    public string desc_en;

    public int price_type;
    public int price_Gold;
    public int price_Diamon;
}
