public class Point
{
	/// <summary>
	/// The one number for a map coordinate: x thousands plus y.
	/// </summary>
	public static int coordToInt (int x, int y)
	{
		return x * 1000 + y;
	}
}
