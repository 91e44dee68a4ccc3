/// <summary>
/// Takes damage as a plain int, unlike IHeath's untyped object argument.
/// </summary>
public interface IHeathMonster{
	void TakeDamages (int damages);

}
