using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One entry of the build list.
/// </summary>
public class ArastirmaPrefab : MonoBehaviour
{
	public Text TxtBaslik;
	public Text TxtAciklama;
	public Text Txtgerek;
	public Text TxtEtUcret;
	public Text TxtTahtaUcret;
	public Text TxtAltinUcret;
	public Text TxtSureDurumu;
	public Image Simge;
	public Image altinsimge;
	public Button BtnYukselt;
}
