/*
 * References the title, level and duration texts and the progress bar of a building-upgrade row.
 */
using UnityEngine;
using UnityEngine.UI;

public class BinaGelisimGrup : MonoBehaviour
{
	public Text TxtBaslik;
	public Text TxtSeviye;
	public Text TxtSure;
	public Image ProgressBar;
}
