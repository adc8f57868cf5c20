/*
 * Holds the client's city data in static tables: own cities keyed as User.me.selectedCity, map
 * cities keyed by coordinate.
 */
using System;
using System.Collections.Generic;

public class City
{
	public static Dictionary<int, City> cities = new Dictionary<int, City> ();
	public static Dictionary<int, CityMap> citymaps = new Dictionary<int, CityMap> ();
	public static DateTime lastproduct;

	/// <summary>
	/// Gives Point's number, so (3, 7) becomes 3007.
	/// </summary>
	public static int coordToInt (int x, int y)
	{
		return Point.coordToInt (x, y);
	}

	public CityFull cf;
	public DateTime sque;
	public DateTime buildtime;
	public int[] productedResources = new int[3];
	public int[] soldiers = new int[20];
}
