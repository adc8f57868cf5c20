/// <summary>
/// One city on the world map, as the server sends it.
/// </summary>
public class CityMap
{
	public int coord;
	public string name;
	public string nick;
}
