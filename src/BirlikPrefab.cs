/*
 * Shows the troop panel for the selected city. One reused nick label and one reused count line are
 * placed in their lists. Then each soldier type's icon, name and count are shown or hidden
 * depending on whether the city has any of that type.
 */
using UnityEngine;
using System.Collections.Generic;
using RalvaVel;
using UnityEngine.UI;

public class BirlikPrefab : MonoBehaviour
{
    public Transform soldiers;
    public GameObject birlikLine;
    public Transform listCount;
    public Transform listUid;
    public GameObject txtUidPrefab;

	/// <summary>
	/// Each pool holds at most one object, created on the first open and reused afterwards.
	/// </summary>
	List<Transform> linePool = new List<Transform>();
	List<Text> uidPool = new List<Text>();

    public void OpenBirlik()
    {	gameObject.SetActive(true);
		Text txtUid = null;
		if(uidPool.Count == 1){
			txtUid = uidPool[0];
		}else{
			txtUid = Instantiate (txtUidPrefab).GetComponent<Text>();
			uidPool.Add(txtUid);
		}

		Transform line = null;
		if(linePool.Count == 1){
			line = linePool[0];
		}else{
			line = Instantiate(birlikLine).transform;
			linePool.Add (line);
		}

		txtUid.gameObject.SetActive( true);
		txtUid.transform.SetParent (listUid);
		txtUid.transform.localScale = Vector3.one;
		txtUid.text = User.me.uf.nick;

		line.SetParent (listCount);
		line.localScale = Vector3.one;
		bool askerVar = false;
        foreach (I.Soldiers item in System.Enum.GetValues(typeof(I.Soldiers)))
        { int tip = (int)item;
            // Soldier types are numbered from 100 here, so tip 103 reads soldiers[3] and uses the
            // children named with index 3.
            int sayi = City.cities[User.me.selectedCity].soldiers[tip - 100];
			// Type 115 is skipped entirely, and its children are never touched.
			if (tip !=115 && sayi != 0)
            {
				askerVar = true;
				BirlikSoldierPrefab soldierObj = soldiers.Find("BirlikSoldier ("+(tip - 100)+")").GetComponent<BirlikSoldierPrefab>();
				soldierObj.gameObject.SetActive(true);
				soldierObj.txtName.text = Lang.l("bn"+tip);
				// Images skip the 115 slot, so 116 uses index 15 while other types use tip-100.
				if(tip == 116)
				soldierObj.soldierImg.overrideSprite = UIManager.instance.Soldier_Images[tip-101];
				else
				soldierObj.soldierImg.overrideSprite = UIManager.instance.Soldier_Images[tip-100];

				Text TxtNumber = line.Find("txtNumber ("+(tip - 100)+")").GetComponent<Text>();
				TxtNumber.text = sayi.ToString();
				TxtNumber.gameObject.SetActive(true);

            }
			else if (tip != 115)
			{
				soldiers.Find("BirlikSoldier ("+(tip - 100)+")").gameObject.SetActive(false);
				line.Find("txtNumber ("+(tip - 100)+")").gameObject.SetActive(false);
			}
        }
		// With no troops at all, the nick label is hidden.
		if (!askerVar) {
			txtUid.gameObject.SetActive( false);
		}
	  }

    /// <summary>
    /// Switches the menu title and swaps the troop panel for the operations panel.
    /// </summary>
    public void OpenHarekatTab()
    {
        UIManager.instance.MenuPrefab.TxtBaslik.text = Lang.l("h4");
		UIManager.instance.birlik.gameObject.SetActive(false);
		UIManager.instance.harekatlar.gameObject.SetActive(true);
    }

}
