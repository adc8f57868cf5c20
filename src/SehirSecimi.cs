/*
 * Shows every city in City.cities as a row in a grid and opens a description panel for the row
 * that is clicked. CreateCity fills rows from a reusable pool in dictionary order, and each row's
 * click handler keeps its position in that order. OpenCityInfo uses that position to read the
 * pooled row and records it in selectedRow. ShowCity then closes the menu and moves to the chosen
 * city's stored coordinate. The pool and selectedRow are shared state, so a row can only be opened
 * after CreateCity has filled the pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SehirSecimi : MonoBehaviour
{
    public GameObject SehirPrefab;
    public Transform list;
    [Header("Aciklama")]
    public Text cityName, location, txtArastirma, txtInsaat, txtBina;
    public Text timeArastirma, timeInsaat, timeBina;
    public Text btnText;
    public Button btnGo;
    public Image imgCity;
    public GameObject arastirma, insaat, bina;
    public RectTransform aciklama;

    /// <summary>
    /// Only grows: rows are reused by position on each CreateCity, and rows beyond the current city
    /// count stay inactive.
    /// </summary>
    private List<SehirPrefab> pool = new List<SehirPrefab>();
    private int selectedRow = -1;

    // Use this for initialization
    void Start()
    {
        txtArastirma.text = Lang.l("h31");
        txtInsaat.text = Lang.l("h32");
        txtBina.text = Lang.l("h33");
        btnText.text = Lang.l("go");
        GridLayoutGroup gridLayout = list.GetComponent<GridLayoutGroup>();
        // The cell width is a quarter of the screen but never below 390: a 1280-wide screen gives
        // 320, raised to 390, while 1920 gives 480.
        float widthValue = (float)Screen.width / 4;
        if (widthValue < 390)
            widthValue = 390;
        gridLayout.cellSize = new Vector2(widthValue, gridLayout.cellSize.y);
    }
    void OnDisable()
    {
        // Hides the panel so that it is closed when the window is shown again.
        aciklama.gameObject.SetActive(false);
    }
    public void CreateCity()
    {
        gameObject.SetActive(true);
        int order = 0;
        // Hides every pooled row first, so rows left from a longer earlier list stay hidden.
        for (int i = 0; i < pool.Count; i++)
        {
            pool[i].gameObject.SetActive(false);
        }
        foreach (var ent in City.cities)
        {
            SehirPrefab sp;
            if (order < pool.Count)
            {
                sp = pool[order];
            }
            else
            {
                sp = Instantiate(SehirPrefab).GetComponent<SehirPrefab>();
                pool.Add(sp);
            }
            sp.gameObject.SetActive(true);
            sp.transform.SetParent(list);
            // Sibling order then matches enumeration order, which is what the click index refers
            // to.
            sp.transform.SetAsLastSibling();
            sp.transform.localScale = Vector3.one;

            sp.cityId = ent.Key;
            sp.txtIsim.text = ent.Value.cf.name;
            sp.txtLoc.text = ent.Value.cf._x + "," + ent.Value.cf._y;
            sp.cityCoord = Point.coordToInt(ent.Value.cf._x, ent.Value.cf._y);
            //Arastirma
            sp.arastir.SetActive(false);
            //kilic
            sp.kilic.SetActive(false);
            //insaat
            sp.insaat.SetActive(ent.Value.buildtime > DateTime.Now);
            sp.upgrade.SetActive(false);
            sp.atolye.SetActive(false);

            // Hides the buttons strip when no indicator is shown; only insaat can be on here, so
            // the strip shows only while the build time is still in the future.
            if (!sp.arastir.activeSelf && !sp.kilic.activeSelf && !sp.insaat.activeSelf && !sp.upgrade.activeSelf && !sp.atolye.activeSelf)
            {
                sp.buttons.SetActive(false);
            }
            else
            {
                sp.buttons.SetActive(true);
            }
            // A per-iteration copy, so each lambda keeps its own row index instead of the final
            // value of order.
            int id = order;
            // Reused rows still carry their listener from an earlier fill, and it would fire
            // alongside the new one.
            sp.btn.onClick.RemoveAllListeners();
            sp.btn.onClick.AddListener(() => OpenCityInfo(id));
            order++;
        }
    }
    void OpenCityInfo(int id)
    {
        // Indexes 0 to 3 pin the panel to its parent's top edge 30 units down; all other indexes
        // pin it to the bottom edge 30 units up.
        if (id < 4)
        {
            aciklama.pivot = new Vector2(.5f, 1);
            aciklama.anchorMin = new Vector2(.5f, 1);
            aciklama.anchorMax = new Vector2(.5f, 1);
            // Takes x from the clicked row, then sets y again relative to the new anchor.
            aciklama.transform.localPosition = new Vector3(pool[id].transform.localPosition.x, -30);
            aciklama.anchoredPosition = new Vector2(aciklama.anchoredPosition.x, -30);
        }
        else
        {
            aciklama.pivot = new Vector2(.5f, 0);
            aciklama.anchorMin = new Vector2(.5f, 0);
            aciklama.anchorMax = new Vector2(.5f, 0);
            aciklama.transform.localPosition = new Vector3(pool[id].transform.localPosition.x, 30);
            aciklama.anchoredPosition = new Vector2(aciklama.anchoredPosition.x, 30);
        }
        // ShowCity reads this to pick the row's coordinate.
        selectedRow = id;
        aciklama.gameObject.SetActive(true);
        cityName.text = pool[id].txtIsim.text;
        location.text = pool[id].txtLoc.text;
        imgCity.sprite = pool[id].imgSaray.sprite;
    }
    public void ShowCity()
    {
        // Does nothing until a row has been clicked, since selectedRow starts at -1.
        if (selectedRow != -1)
        {
            UIManager.instance.MenuPrefab.close();
            Client.showCity(pool[selectedRow].cityCoord);
        }
    }
}
