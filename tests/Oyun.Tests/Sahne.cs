/*
 * Base for every test class. Statics such as City.cities, User.me and Processor are shared, so the
 * assembly attribute turns off parallel runs and the constructor clears them before loading the
 * scene. Console output goes to cikti, where tests search for warnings and opened addresses.
 * Dispose fails a test if a handler or Unity message threw, since PlayerLoop.Fail records those.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Resets the shared static state, then loads the scene with the server stand-ins, as the player does.
/// </summary>
public abstract class Sahne : IDisposable
{
	/// <summary>
	/// Logs in as Ayse, uid 7, alliance 3, whose city 5005 is Ankara at x 5, y 5; Izmir at 9,2 is
	/// 9002.
	/// </summary>
	protected const string Giris = "UserFull {\"uid\":7,\"nick\":\"Ayse\",\"aid\":3,\"city\":5005,\"research\":[1,2,0,0,0],\"researching\":1,\"remainingsecond\":40}";
	protected const string Ankara = "CityFull {\"_x\":5,\"_y\":5,\"name\":\"Ankara\",\"lev\":[1,1,0,2,-1,1,1,1,-1,3,-1],\"pos\":[0,1,2,3,-1,5,6,7,-1,8,-1],\"productedResources\":[12,0,0],\"warehouseResources\":[500,400,100],\"building\":6,\"remainingsecond\":120}";
	protected const string Izmir = "CityFull {\"_x\":9,\"_y\":2,\"name\":\"Izmir\",\"lev\":[0,-1,-1,0,-1,-1,-1,-1,-1,-1,-1],\"pos\":[0,-1,-1,3,-1,-1,-1,-1,-1,-1,-1],\"productedResources\":[0,0,0],\"warehouseResources\":[10,20,30],\"building\":-1,\"remainingsecond\":0}";
	protected StringWriter cikti = new StringWriter ();

	protected Sahne ()
	{
		City.cities.Clear ();
		City.citymaps.Clear ();
		CreateMaps.mapParts.Clear ();
		User.me = new User ();
		Processor.burdayim = false;
		Processor.conn = null;
		message.warReport = "MSG|0|2|";
		Console.SetOut (cikti);
		Player.Load ();
	}

	protected static UIManager ui { get { return UIManager.instance; } }

	protected static void Calistir (params string[] satirlar)
	{
		foreach (string satir in satirlar) Player.Run (satir);
	}

	protected static string Ekran (string yol)
	{
		return Player.Find (yol).GetComponent<UnityEngine.UI.Text> ().text;
	}

	public void Dispose ()
	{
		Assert.Empty (PlayerLoop.errors);
	}
}
