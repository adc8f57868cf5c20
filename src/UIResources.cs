/*
 * Holds three Text references, et, odun and altin, and no logic.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIResources : MonoBehaviour
{
	public Text et;
	public Text odun;
	public Text altin;
}
