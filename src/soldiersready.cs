/// <summary>
/// Holds one static building kind, barrack unless another value is assigned.
/// </summary>
public class soldiersready
{
	public static I.Buildings tip = I.Buildings.barrack;
}
