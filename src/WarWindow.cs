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
    /// Maps in the shape of int to int, created empty per instance.
    /// </summary>
    public Dictionary<int, int> soldierLocFront = new Dictionary<int, int>();
    public Dictionary<int, int> soldierLocRange = new Dictionary<int, int>();
    public Dictionary<int, int> soldierLocBack = new Dictionary<int, int>();

    public RectTransform reserve;
    public RectTransform support;
}

/// <summary>
/// Pool of copies of one prefab, tracking which are handed out and which are hidden for reuse.
/// </summary>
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
        // Reuses a hidden object when one exists, otherwise instantiates a new copy; either way it
        // is then counted as active.
        if(pool_inActive.Count>0)
        {
            tObj = pool_inActive[0];
            pool_inActive.RemoveAt(0);
            tObj.SetActive(true);
        }
        else
        {
            tObj = GameObject.Instantiate(instObj);
        }
        pool_active.Add(tObj);
        return tObj;
    }

    public void RemoveFromPool(GameObject which)
    {
        // Objects not handed out by this pool, or already returned, are ignored.
        if(pool_active.Contains(which))
        {
            pool_active.Remove(which);
            pool_inActive.Add(which);
            which.SetActive(false);
        }
    }
    public void RemoveAll()
    {
        // Each call removes index zero from pool_active, so the loop ends once the list is empty.
        while (pool_active.Count != 0)
            RemoveFromPool(pool_active[0]);
    }
}
