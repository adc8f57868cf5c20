/*
 * Replays a battle that arrives as text, with one entry per turn for each side.
 * CalculateAndSimulate splits both sides' turns and places the first turn's soldier types into the
 * line slots of each WarArea. Types that have no slot go to a reserve filled from a WarPool. A
 * repeating one-second call then moves through the later turns and rewrites only the names and
 * totals, stopping at the last turn. WarPool recycles objects by moving them between an active
 * list and an inactive list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class WarArea
{
    public string name;
    public Image[] front;
    public Image[] range;
    public Image[] back;
    public Image[] side;

    public I.Soldiers[] frontTypes;
    public I.Soldiers[] rangeTypes;
    public I.Soldiers[] backTypes;
    public I.Soldiers[] sideTypes;

    /// <summary>
    /// Maps a soldier id to its slot index in that line; the side line has no map.
    /// </summary>
    public Dictionary<int, int> soldierLocFront = new Dictionary<int, int>();
    public Dictionary<int, int> soldierLocRange = new Dictionary<int, int>();
    public Dictionary<int, int> soldierLocBack = new Dictionary<int, int>();

    public RectTransform reserve;
    public RectTransform support;
}

public class WarPool{
    GameObject instObj = null;
    List<GameObject> pool_active = new List<GameObject>();
    List<GameObject> pool_inActive = new List<GameObject>();

    public WarPool(GameObject instantiate)
    {
        instObj = instantiate;
    }
    public GameObject GetFromPool()
    {
        GameObject tObj = null;
        // Reuses the oldest returned object first.
        if(pool_inActive.Count>0)
        {
            tObj = pool_inActive[0];
            pool_inActive.RemoveAt(0);
            tObj.SetActive(true);
        }
        else
        {
            // A fresh clone keeps the active state of the prefab.
            tObj = GameObject.Instantiate(instObj);
        }
        pool_active.Add(tObj);
        return tObj;
    }

    public void RemoveFromPool(GameObject which)
    {
        // Objects not handed out by this pool, or already returned, are ignored, so returning one
        // twice does nothing.
        if(pool_active.Contains(which))
        {
            pool_active.Remove(which);
            pool_inActive.Add(which);
            which.SetActive(false);
        }
    }
    public void RemoveAll()
    {
        // Always takes index 0 because each call removes that object from pool_active.
        while (pool_active.Count != 0)
            RemoveFromPool(pool_active[0]);
    }
}

/// <summary>
/// Replays a battle: places each side's soldiers into its area's lines, then shows one turn's counts a second.
/// </summary>
public class WarWindow : MonoBehaviour
{
    public WarArea saldiran;
    public WarArea savunan;
    public StatInfo saldiranStat;
    public StatInfo savunanStat;
    public Text TxtTur;
    public GameObject yedekPrefab;

    WarPool yedekPool;
    /// <summary>
    /// Empty until CalculateAndSimulate runs.
    /// </summary>
    string[] saldiranTurlar = new string[0];
    string[] savunanTurlar = new string[0];
    /// <summary>
    /// tur is the zero-based turn on screen; turSayisi is how many turns to show.
    /// </summary>
    int tur, turSayisi;

    void Start()
    {
        // Ticks from the first activation; before any data, turSayisi is 0 and the guard in
        // SonrakiTur keeps it idle.
        InvokeRepeating("SonrakiTur", 1f, 1f);
    }

    /// <summary>
    /// Each side holds its turns split by '#', each turn "id:n|id:n" with the soldier type less 100 as id,
    /// as in ArmyFull.
    /// </summary>
    public void CalculateAndSimulate(string attacker, string defender, int turn)
    {
        gameObject.SetActive(true);
        saldiranTurlar = attacker.Split('#');
        savunanTurlar = defender.Split('#');
        // Both split arrays need at least this many entries, since Goster indexes them up to turn
        // - 1.
        turSayisi = turn;
        tur = 0;
        if (yedekPool == null)
            yedekPool = new WarPool(yedekPrefab);
        // Returns the previous battle's reserve icons before placing new ones.
        yedekPool.RemoveAll();
        // Only the first turn decides placement; later turns change only the counts.
        Yerlestir(saldiran, saldiranTurlar[0]);
        Yerlestir(savunan, savunanTurlar[0]);
        Goster();
    }

    void SonrakiTur()
    {
        // With turn 3, turns 2 and 3 follow one second apart and the display then stays on 3.
        if (tur < turSayisi - 1)
        {
            tur++;
            Goster();
        }
    }

    void Goster()
    {
        Say(saldiranStat, saldiranTurlar[tur]);
        Say(savunanStat, savunanTurlar[tur]);
        TxtTur.text = Lang.l("tur") + " " + (tur + 1);
    }

    static void Say(StatInfo stat, string askerler)
    {
        string metin = string.Empty;
        int toplam = 0;
        foreach (string asker in askerler.Split(new[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            string[] k = asker.Split(':');
            // For "2:15|5:3" this writes the names for bn102 and bn105, each followed by its
            // count, and the total becomes 18.
            metin += Lang.l("bn" + (100 + int.Parse(k[0]))) + " " + k[1] + " ";
            toplam += int.Parse(k[1]);
        }
        stat.texts[0].text = metin.Trim();
        stat.texts[1].text = toplam.ToString();
    }

    /// <summary>
    /// A soldier type takes the slot of its index in the types of the first line that lists it; the
    /// others go to the reserve.
    /// </summary>
    void Yerlestir(WarArea area, string askerler)
    {
        area.soldierLocFront.Clear();
        area.soldierLocRange.Clear();
        area.soldierLocBack.Clear();
        // Hides every slot so placements from a previous battle do not remain.
        foreach (Image[] line in new[] { area.front, area.range, area.back, area.side })
            foreach (Image slot in line)
                slot.gameObject.SetActive(false);
        foreach (string asker in askerler.Split(new[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            int id = int.Parse(asker.Split(':')[0]);
            // Ids above 15 all use the image at index 15.
            Sprite img = UIManager.instance.Soldier_Images[System.Math.Min(id, 15)];
            // The && chain tries front, range, back, then side, and stops at the first line that
            // lists the type.
            if (!Koy(area.front, area.frontTypes, area.soldierLocFront, id, img) && !Koy(area.range, area.rangeTypes, area.soldierLocRange, id, img)
                && !Koy(area.back, area.backTypes, area.soldierLocBack, id, img) && !Koy(area.side, area.sideTypes, null, id, img))
            {
                GameObject yedek = yedekPool.GetFromPool();
                yedek.transform.SetParent(area.reserve);
                yedek.GetComponent<Image>().sprite = img;
            }
        }
    }

    static bool Koy(Image[] line, I.Soldiers[] types, Dictionary<int, int> loc, int id, Sprite img)
    {
        // Types are stored as id + 100; the found index also indexes line, so each line needs at
        // least as many images as its type list has entries.
        int slot = System.Array.IndexOf(types, (I.Soldiers)(id + 100));
        if (slot < 0)
            return false;
        line[slot].gameObject.SetActive(true);
        line[slot].sprite = img;
        // Side passes null, so its placements are not recorded.
        if (loc != null)
            loc[id] = slot;
        return true;
    }
}
