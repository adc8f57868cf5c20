using UnityEngine;

/// <summary>
/// The alliance search: a row each alliance found.
/// </summary>
public class FindAlly : MonoBehaviour
{
	public GameObject SatirPrefab;
	public Transform list;

	private WarPool pool;

	public void GetList (searchAllResponse a)
	{
		if (pool != null) {
			pool.RemoveAll ();
		}
		for (int i = 0; i < a.aid.Length; i++) {
			StatInfo.Satir (ref pool, SatirPrefab, list, a.name [i], a.uye [i].ToString ()).aid = a.aid [i];
		}
	}
}
