/*
 * At start, makes a boyut by boyut grid of tiles, names each and files it under its coordinate
 * number in a static table, then fills it from any map city already loaded; tile (2, 4) is 2004.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the world map's tiles and keeps them by coordinate.
/// </summary>
public class CreateMaps : MonoBehaviour
{
	public static Dictionary<int, GameObject> mapParts = new Dictionary<int, GameObject> ();

	public GameObject petekPrefab;
	public int boyut = 5;

	void Start ()
	{
		for (int x = 0; x < boyut; x++) {
			for (int y = 0; y < boyut; y++) {
				GameObject parca = Instantiate (petekPrefab);
				parca.transform.SetParent (transform);
				petek p = parca.GetComponent<petek> ();
				p.coord = Point.coordToInt (x, y);
				parca.name = p.coord.ToString ();
				mapParts [p.coord] = parca;
				p.reload ();
			}
		}
	}
}
