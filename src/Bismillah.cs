/// <summary>
/// Holds one static flag, false until some code sets it.
/// </summary>
public class Bismillah
{
	public static bool first;
}
