using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The sub-menu of a built slot: its title, level and action buttons.
/// </summary>
public class AltMenu : MonoBehaviour
{
	public Text TxtBaslik;
	public Text TxtSeviye;
	public GameObject arastir;
	public GameObject birlik;
	public GameObject uret;
	public GameObject harekat;
	public GameObject istatistik;
	public GameObject ittifakAra;
	public GameObject ittifakIncele;
	public GameObject ittifakKur;
}
