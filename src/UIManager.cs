using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene's UI: the windows and slots that the scripts reach through UIManager.instance.
/// </summary>
public class UIManager : MonoBehaviour
{
	public static UIManager instance;

	public GameObject splash;
	public GameObject city;
	public GameObject mapgo;
	public GameObject sehirSecim;
	public GameObject mesajYaz;
	public MenuPrefab MenuPrefab;
	public AltMenu _altmenu;
	public UIResources uiresources;
	public Image[] resources_slider;
	public GameObject[] Building_Slots;
	public GameObject[] Building_List;
	public Sprite[] Building_Images;
	public Sprite[] Soldier_Images;
	public BirlikPrefab birlik;
	public Harekatlar harekatlar;
	public Chat _chat;
	public PrivateMessage privateMessage;
	public WarWindow CWM;
	public TopNotification tn;
	public PopupNotification pn;
	public Stats stats;
	public FindAlly findAlly;
	public InfoAlly infoAlly;

	void Awake ()
	{
		instance = this;
	}

	public void startGame ()
	{
		city.SetActive (true);
		mapgo.SetActive (false);
	}

	/// <summary>
	/// Shows the collect mark, with its resource's icon, on the slots of the farm, lumbermill and gold
	/// mine whose production is ready in the selected city.
	/// </summary>
	public void productControl ()
	{
		foreach (GameObject slot in Building_Slots) {
			slot.GetComponent<BinaPrefab> ().producted.SetActive (false);
		}
		City c = City.cities [User.me.selectedCity];
		for (int i = 0; i < 3; i++) {
			if (c.cf.pos [i] >= 0 && c.productedResources [i] > 0) {
				BinaPrefab b = Building_Slots [c.cf.pos [i]].GetComponent<BinaPrefab> ();
				b.producted.SetActive (true);
				b.food.SetActive (i == 0);
				b.wood.SetActive (i == 1);
				b.gold.SetActive (i == 2);
			}
		}
	}

	public void MesajSikayetEt (MesajPrefab m)
	{
		Processor.conn.Send (ReportMsg.MsgId, new ReportMsg { uid = m.GonderenId, text = m.TxtMesaj.text });
	}
}
