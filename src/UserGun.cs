/// <summary>
/// A gun the player owns; isActive marks it as equipped.
/// </summary>
[System.Serializable]
public class UserGun
{
    public string gunId;
    public bool isActive;
}
