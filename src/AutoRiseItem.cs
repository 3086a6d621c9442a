/*
 * MonoBehaviour exposing three editor-assigned Text fields; SetData takes an army index.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class AutoRiseItem : MonoBehaviour
{
    public Text CostNum;
    public Text sProbability;
    public Text AutoStar;
    public void SetData(int army)
    {
    }
}
