using UnityEngine;

/// <summary>
/// The operations list: a row each group on the move, with a countdown to its arrival.
/// </summary>
public class Harekatlar : MonoBehaviour
{
	public GameObject SatirPrefab;
	public Transform list;

	private WarPool pool;

	public void ClearHarekat ()
	{
		if (pool != null) {
			pool.RemoveAll ();
		}
	}

	/// <summary>
	/// prs holds the group's fields: uid, status, coordinate, target coordinate, remaining seconds.
	/// </summary>
	public void AddHarekat (int i, string[] prs, int totalu, Lobi.BattleValue.GroupStatus sts)
	{
		StatInfo satir = StatInfo.Satir (ref pool, SatirPrefab, list, Lang.l (sts.ToString ()), prs [2], prs [3], totalu.ToString ());
		satir.name = i.ToString ();
		Sayac sayac = satir.texts [4].GetComponent<Sayac> ();
		sayac.MaksimumSure = float.Parse (prs [4]);
		sayac.Sure = sayac.MaksimumSure;
		sayac.TxtSure.text = sayac.SayacGetir ();
	}
}
