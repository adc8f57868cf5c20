using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds references for one stat row on the fight screen.
/// </summary>
public class StatInfo : MonoBehaviour {
    public int aid;
    public Text[] texts;
    public Image bground;
}
