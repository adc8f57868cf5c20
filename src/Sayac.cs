/*
 * Counts a number of seconds down once per second and shows it either colon-separated or with unit
 * suffixes, while an optional slider and image fill show the elapsed share of MaksimumSure.
 * Setting Sure shows the object for a positive value and hides it otherwise. Each of the five
 * string properties takes one unit from Sure, and SayacGetir joins them in order.
 * CalculateFromSeconds builds the same layout from a whole-second count without instance state.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sayac : MonoBehaviour {

	/// <summary>
	/// Static, so every timer shares it; it is read together with asker when a countdown is at
	/// zero.
	/// </summary>
	public static I.Buildings bu = I.Buildings.barrack;

    public static bool asker = false;
    public Text TxtSure;
    public float MaksimumSure;

    public Image ProgressBar;
    public Slider sli;

    public GameObject parent;
    /// <summary>
    /// SayacGetir sets this just before the unit getters read it; reading those properties directly
    /// reuses whatever the last call left.
    /// </summary>
    private bool _withStr;
    float hafta, gun, saat, dakika, saniye;
    private float _sure = 0;
    public float Sure {
        get
        {
            return _sure;
        }

        set {
            _sure = value;
            if(value <= 0)
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
            }
        }
    }

    public string Hafta
    {
        get
        {
            // Units above minutes are dropped when zero. In colon form, single digits get a
            // leading zero and a colon; otherwise a suffix and a space follow.
            hafta = Mathf.Floor((Sure / 86400) / 7);
            return (hafta > 0 ? ((hafta.ToString().Length == 1 && !_withStr ? "0" + hafta.ToString() : hafta.ToString()) + (_withStr ? "h " : ":")) : string.Empty);
        }

        set
        {
            hafta = float.Parse(value);
        }
    }
    public string Gun
    {

        get
        {

            gun = Mathf.Floor((Sure / 86400) % 7);
            return (gun > 0 ? ((gun.ToString().Length == 1 && !_withStr ? "0" + gun.ToString() : gun.ToString()) + (_withStr ? "g " : ":")) : string.Empty);
        }

        set
        {
            gun = float.Parse(value);
        }
    }
    public string Saat
    {

        get
        {
            saat = Mathf.Floor((Sure / 3600) % 24);
            return (saat > 0 ? ((saat.ToString().Length == 1 && !_withStr ? "0" + saat.ToString() : saat.ToString()) + (_withStr ? "sa " : ":")) : string.Empty);
        }

        set
        {
            saat = float.Parse(value);
        }
    }
    public string Dakika
    {

        get
        {
            dakika = Mathf.Floor((Sure / 60) % 60);
            // In colon form, minutes are never dropped: zero gives 00: so the string always keeps
            // mm:ss.
            return (dakika > 0 ? ((dakika.ToString().Length == 1 && !_withStr ? "0" + dakika.ToString() : dakika.ToString()) + (_withStr ? "dk " : ":")) : (_withStr ? string.Empty : "00:"));
        }

        set
        {
            dakika = float.Parse(value);
        }
    }
    public string Saniye
    {

        get
        {
            saniye = Mathf.Floor(Sure % 60);
            // For example, Sure 3725 gives 01:02:05 in colon form and 1sa 2dk 5sn with suffixes.
            return (saniye > 0 ? ((saniye.ToString().Length == 1 && !_withStr ? "0" + saniye.ToString() : saniye.ToString()) + (_withStr ? "sn" : string.Empty)) : "00" + (_withStr ? "sn" : string.Empty));
        }

        set
        {
            saniye = float.Parse(value);
        }
    }
    // Use this for initialization
    void Start()
    {
		// Ticks every second, starting almost at once.
		InvokeRepeating ("SayacDongu", 0.001f, 1.0f);
    }
    public string SayacGetir(bool withStr = false)
    {
        _withStr = withStr;
        return Hafta + Gun + Saat + Dakika + Saniye;
    }

    public static string CalculateFromSeconds(long seconds, bool withStr = false)
    {
        // seconds is a long, so each division truncates before Floor; 90061 gives 01:01:01:01.
        float hafta = Mathf.Floor((seconds / 86400) / 7);
        float gun = Mathf.Floor((seconds / 86400) % 7);
        float saat = Mathf.Floor((seconds / 3600) % 24);
        float dakika = Mathf.Floor((seconds / 60) % 60);
        float saniye = Mathf.Floor(seconds % 60);
        return (hafta > 0 ? ((hafta.ToString().Length == 1 && !withStr ? "0" + hafta.ToString() : hafta.ToString()) + (withStr ? "h " : ":")) : string.Empty) + (gun > 0 ? ((gun.ToString().Length == 1 && !withStr ? "0" + gun.ToString() : gun.ToString()) + (withStr ? "g " : ":")) : string.Empty) + (saat > 0 ? ((saat.ToString().Length == 1 && !withStr ? "0" + saat.ToString() : saat.ToString()) + (withStr ? "sa " : ":")) : string.Empty) + (dakika > 0 ? ((dakika.ToString().Length == 1 && !withStr ? "0" + dakika.ToString() : dakika.ToString()) + (withStr ? "dk " : ":")) : (withStr ? string.Empty : "00:")) + (saniye > 0 ? ((saniye.ToString().Length == 1 && !withStr ? "0" + saniye.ToString() : saniye.ToString()) + (withStr ? "sn" : string.Empty)) : "00" + (withStr ? "sn" : string.Empty));
    }
    public void SayacDongu()
    {
        if (Sure > 0)
        {
            if(parent!=null)
            {
                parent.SetActive(true);
            }
            // The decrement goes through the Sure setter, so reaching zero hides this object.
            Sure--;
            TxtSure.text = SayacGetir(false);
            if (sli != null)
            {
                // The fill shows the elapsed share: MaksimumSure 100 and Sure 25 gives 0.75.
                sli.value = 1 - Sure / MaksimumSure;
            }
			if (ProgressBar != null) {
				ProgressBar.fillAmount = 1 - Sure / MaksimumSure;
			}
        }
        else
        {
			// At zero, the static flag can refresh the menu bar for the shared building type
			// before the parent is hidden.
			if (asker) {
				UIManager.instance.MenuPrefab.askerbar (bu);
			}
            if(parent!=null)
            {
                parent.SetActive(false);
            }
        }
    }
}
