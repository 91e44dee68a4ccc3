/// <summary>
/// Static data of a monster or boss: health, attack, gold paid on death, move speed, seconds
/// between attacks and animator speed.
/// </summary>
public class Monster
{
    public string id;

    public int hp;
    public int atk;
    public int gold;

    public float speedM;
    public float speedA;
    public float speedAnim;

    public Monster(string _id, int _hp, int _atk, int _gold, float _speedM, float _speedA, float _speedAnim)
    {
        id = _id;
        hp = _hp;
        atk = _atk;
        gold = _gold;
        speedM = _speedM;
        speedA = _speedA;
        speedAnim = _speedAnim;
    }
}
