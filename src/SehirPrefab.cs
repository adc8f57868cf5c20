using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the city list.
/// </summary>
public class SehirPrefab : MonoBehaviour
{
	public int cityId;
	public int cityCoord;
	public Text txtIsim;
	public Text txtLoc;
	public Image imgSaray;
	public Button btn;
	public GameObject buttons;
	public GameObject arastir;
	public GameObject kilic;
	public GameObject insaat;
	public GameObject upgrade;
	public GameObject atolye;
}
