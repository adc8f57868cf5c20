/*
 * Shows the name and nick of the map city at coord; when there is none, both texts stay unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One world map tile.
/// </summary>
public class petek : MonoBehaviour
{
	public int coord;
	public Text TxtIsim;
	public Text TxtNick;

	public void reload ()
	{
		CityMap c;
		if (City.citymaps.TryGetValue (coord, out c)) {
			TxtIsim.text = c.name;
			TxtNick.text = c.nick;
		}
	}
}
