/// <summary>
/// Takes damage through one object argument, whose type each implementer decides.
/// </summary>
public interface IHeath{
    void TakeDamages(object param);
}
