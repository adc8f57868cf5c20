using System.Collections.Generic;
using System.Linq;
using UnityEngine.Networking;

public class Processor
{
	public static bool burdayim;
	/// <summary>
	/// The game and chat servers' address: a setting, this machine.
	/// </summary>
	public static string ip = "127.0.0.1";
	public static int port = 7777;
	public static int chatport = 7778;
	public static NetworkConnection conn;
	public static Client socket;

	/// <summary>
	/// What each building needs first, as pairs of building and level.
	/// </summary>
	static readonly int[][] gerekler = {
		new int[0], new int[0], new int[0], new int[0], new[] { 3, 1 }, new[] { 3, 1 },
		new[] { 3, 2 }, new[] { 3, 3, 6, 1 }, new[] { 5, 2 }, new[] { 3, 3 }, new[] { 7, 1, 6, 2 }
	};

	/// <summary>
	/// The requirements of that building that the selected city does not meet yet: building to level.
	/// </summary>
	public static Dictionary<int, int> gereksinim (int bina)
	{
		var eksik = new Dictionary<int, int> ();
		int[] lev = City.cities [User.me.selectedCity].cf.lev;
		for (int i = 0; i < gerekler [bina].Length; i += 2) {
			if (lev [gerekler [bina] [i]] < gerekler [bina] [i + 1]) {
				eksik [gerekler [bina] [i]] = gerekler [bina] [i + 1];
			}
		}
		return eksik;
	}

	public static string gereksinimtoString (Dictionary<int, int> eksik)
	{
		return string.Join ("\n", eksik.Select (e => Lang.l ("bn" + e.Key) + " " + e.Value + ". Seviye"));
	}
}
