using UnityEngine;

/// <summary>
/// The statistics: the user's own row and a row each player.
/// </summary>
public class Stats : MonoBehaviour
{
	public StatInfo userStat;
	public GameObject SatirPrefab;
	public Transform list;

	private WarPool pool;

	public void SetUserStat (statFull s)
	{
		userStat.aid = s.aid;
		userStat.texts [0].text = s.sira.ToString ();
		userStat.texts [1].text = s.nick;
		userStat.texts [2].text = s.puan.ToString ();
	}

	/// <summary>
	/// The rows of the user's alliance show their background.
	/// </summary>
	public void SetAllStat (allstatFull a)
	{
		if (pool != null) {
			pool.RemoveAll ();
		}
		for (int i = 0; i < a.nick.Length; i++) {
			StatInfo satir = StatInfo.Satir (ref pool, SatirPrefab, list, (i + 1).ToString (), a.nick [i], a.puan [i].ToString ());
			satir.aid = a.aid [i];
			satir.bground.gameObject.SetActive (a.aid [i] != 0 && a.aid [i] == User.me.uf.aid);
		}
	}
}
