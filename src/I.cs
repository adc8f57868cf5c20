using System;

/// <summary>
/// The game's ids and rules: buildings, soldiers, research, resources, prices, build times and storage.
/// </summary>
public static class I
{
	public enum Buildings { farm, lumbermill, goldmine, palace, wall, warehouse, barrack, academy, market, embassy, workshop }
	public enum Soldiers { spearman = 100, swordsman, axeman, archer, crossbowman, scout, lightcavalry, heavycavalry, horsearcher, knight, ram, catapult, trebuchet, settler, spy, hero, merchant }
	public enum Research { construction = 200, agriculture, forestry, mining, armory }
	public enum Resources { food, wood, gold }
	public enum errorUI { notification, window }

	/// <summary>
	/// Food, wood and gold of each building at level 0; every level above adds the same again.
	/// </summary>
	static readonly int[][] fiyatlar = {
		new[] { 60, 40, 0 }, new[] { 40, 60, 0 }, new[] { 80, 80, 0 }, new[] { 200, 200, 50 }, new[] { 150, 250, 0 }, new[] { 120, 150, 0 },
		new[] { 180, 120, 20 }, new[] { 150, 150, 40 }, new[] { 120, 120, 30 }, new[] { 200, 150, 60 }, new[] { 160, 200, 40 }
	};

	public static int[] buildingPrice (Buildings bina, int seviye)
	{
		return Fiyat (fiyatlar [(int)bina], seviye);
	}

	public static int[] buildingPrice (Research arastirma, int seviye)
	{
		return Fiyat (new[] { 100, 120, 50 }, seviye);
	}

	static int[] Fiyat (int[] taban, int seviye)
	{
		int k = Math.Max (seviye, 0) + 1;
		return new[] { taban [0] * k, taban [1] * k, taban [2] * k };
	}

	/// <summary>
	/// Seconds to build for that food and wood; the palace level and the research level shorten it.
	/// </summary>
	public static long buildingtimeforsecond (int et, int odun, int saray, int arastirma)
	{
		return (et + odun) * 2L / (1 + Math.Max (saray, 0) + Math.Max (arastirma, 0));
	}

	public static int getWareHouseCapacity (Resources kaynak, int seviye)
	{
		return (kaynak == Resources.gold ? 500 : 1000) * (Math.Max (seviye, 0) + 1);
	}
}
