/// <summary>
/// Declares a single attack method that takes one untyped object argument.
/// </summary>
public interface Attack{

	void TouchToAttack(object value);

}
