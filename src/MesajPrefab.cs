using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One chat message row.
/// </summary>
public class MesajPrefab : MonoBehaviour
{
	public string GonderenId;
	public Text TxtBaslik;
	public Text TxtMesaj;
	public Button btn;
}
