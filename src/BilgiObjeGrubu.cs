/*
 * Holds the description text, icon, upgrade and table references for an info panel.
 */
using UnityEngine;
using UnityEngine.UI;
using RalvaVel;

public class BilgiObjeGrubu : MonoBehaviour
{
	public Text TxtAciklama;
	public Image Simge;
	public upgradeprefab upgrade;
	public BilgiTablo tablo;
}
