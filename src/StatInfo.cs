using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds references for one stat row on the fight screen.
/// </summary>
public class StatInfo : MonoBehaviour {
    public int aid;
    public Text[] texts;
    public Image bground;

    /// <summary>
    /// Takes a row from the pool, made on first use, puts it last in the list and fills its texts in order.
    /// </summary>
    public static StatInfo Satir(ref WarPool pool, GameObject prefab, Transform list, params string[] values)
    {
        if (pool == null)
            pool = new WarPool(prefab);
        StatInfo row = pool.GetFromPool().GetComponent<StatInfo>();
        row.transform.SetParent(list);
        row.transform.SetAsLastSibling();
        for (int i = 0; i < values.Length; i++)
            row.texts[i].text = values[i];
        return row;
    }
}
