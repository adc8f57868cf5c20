/*
 * Controls a slide-in chat panel. Durum moves it on or off screen and flips the toggle arrow,
 * Secilen picks the global or fleet group, and a clicked message opens a small info popup. The
 * popup stores the last message in _sonMesaj, which the report and reply actions then use, so
 * PencereCagir must run before them.
 */
using UnityEngine;
using UnityEngine.UI;
using RalvaVel;

public class Chat : MonoBehaviour
{ 
	[Header("Buttons")]
	public Button BtnGlobal;
	public Button BtnFilo;
	public Button BtnClose;
	public Button BtnMesaj;
	public InputField Inp;

	[Header("Gruplar")]
	public GameObject GlobalGrup;
	public GameObject FiloGrup;
    public GameObject MesajBilgiGrup;

	private int _secilen = 0;
	private bool _durum = false;

	public MesajPrefab _sonMesaj = null;


	public int Secilen {
		get {
			return _secilen;
		}
		set {
			_secilen = value;
			
		}
	}

	public bool Durum {
		get {
			return _durum;
		}
		set {
            // Any open message popup is closed whenever the panel opens or closes.
            MesajBilgiGrup.SetActive(false);
			_durum = value;
			if (_durum) {
				transform.GetComponent<RectTransform> ().anchoredPosition = new Vector2(0,0);
			} else {
				// The closed panel sits 717 units to the left, and the open panel rests at the
				// anchor origin.
				transform.GetComponent<RectTransform> ().anchoredPosition = new Vector2(-717,0);
			}
			// The arrow reads < while open and > while closed.
			BtnClose.transform.Find ("Txt").GetComponent<Text> ().text = Durum == true ? "<" : ">";
		}
	}

   public static bool isActive = false;

	public void ackapa ()
	{
		if (!_durum) {
			Durum = true;
		} else {
			Durum = false;
		}
	}

	public GameObject SecilenObje ()
	{
		GameObject sonuc = null;

		// 1 gives the global group, 2 the fleet group, and any other value null.
		switch (Secilen) {
		case 1:
			{
				sonuc = GlobalGrup;
			}
			break;
		case 2:
			{
				sonuc = FiloGrup;
			}
			break;
		}
		return sonuc;
	}

    public void PencereCagir(MesajPrefab _mesajPrefab)
    {
		_sonMesaj = _mesajPrefab;
        MesajBilgiGrup.SetActive(true);
        // Places the popup 200 units to the right of the clicked message.
        MesajBilgiGrup.transform.position = _mesajPrefab.transform.position + new Vector3(200f, 0, 0);
    }
    public void SikayetEt ()
    {
		MesajBilgiGrup.SetActive(false);
		UIManager.instance.MesajSikayetEt(_sonMesaj);
    }
    public void WriteMessage()
    {
		// Replies only when a message is stored and has a sender id; its title text is used as the
		// recipient name.
		if (_sonMesaj != null && !string.IsNullOrEmpty(_sonMesaj.GonderenId)) {
			WriteMessage(_sonMesaj.TxtBaslik.text, _sonMesaj.GonderenId);
		}
	}

	public void WriteMessage (string kime ,string uid)
	{
		UIManager.instance.MenuPrefab.TxtBaslik.text = Lang.l("h9");
		UIManager.instance.MenuPrefab.gameObject.SetActive(true);
		UIManager.instance.privateMessage.txtKime.text = kime;
		UIManager.instance.privateMessage.uidKime = uid;
		UIManager.instance.privateMessage.SelectUserMsg();

		UIManager.instance.mesajYaz.SetActive(true);
        MesajBilgiGrup.SetActive(false);

		
	}
	// Use this for initialization
	void Start ()
	{
		// The panel starts on the global group.
		Secilen = 1;
	}
}
