using System;
using UnityEngine;

/// <summary>
/// The war-report window.
/// </summary>
public class message : MonoBehaviour
{
	/// <summary>
	/// "MSG|0|2|" then the reports, newest first, each "id;attacker;defender;result;city;date#".
	/// </summary>
	public static string warReport = "MSG|0|2|";

	public GameObject SatirPrefab;
	public Transform list;

	private WarPool pool;

	void OnEnable ()
	{
		if (pool != null) {
			pool.RemoveAll ();
		}
		foreach (string rapor in warReport.Split ('|') [3].Split (new[] { '#' }, StringSplitOptions.RemoveEmptyEntries)) {
			string[] k = rapor.Split (';');
			StatInfo.Satir (ref pool, SatirPrefab, list, k [1], k [2], k [3], k [4], k [5]);
		}
	}
}
