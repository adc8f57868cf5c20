/*
 * Login tests: the scene's first line in Player.received is the login, UserFull opens the main
 * city, and a client with no listener only logs a warning and keeps the splash.
 */
using System;
using UnityEngine;
using Xunit;

public class GirisTests : Sahne
{
	[Fact]
	public void LogsInAndShowsTheMainCity ()
	{
		Assert.Equal ("<- LoginMsg {\"device_id\":\"cihaz-1\",\"session\":\"123456\"}", Player.received [0]);
		Calistir (Giris);
		Assert.True (ui.city.activeSelf);
		Assert.False (ui.mapgo.activeSelf);
		Assert.Equal (5005, User.me.selectedCity);
		// remainingsecond 40 puts researchtime about 40 seconds ahead; the range allows for time
		// spent running the test.
		Assert.InRange ((User.me.researchtime - DateTime.UtcNow).TotalSeconds, 38, 40);
	}

	[Fact]
	public void WithoutAServerTheClientOnlyWarns ()
	{
		Processor.burdayim = false;
		Processor.conn = null;
		Player.Load (false);
		Assert.Contains ("Warning: ConnectionFailed", cikti.ToString ());
		Assert.Null (Processor.conn);
		Assert.True (ui.splash.activeSelf);
	}
}
