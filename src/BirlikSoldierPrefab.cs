/*
 * Holds the icon and name text of one soldier entry in the troop panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class BirlikSoldierPrefab : MonoBehaviour
{
	public Image soldierImg;
	public Text txtName;
}
