/*
 * Per-quality toggle that selects or clears every visible smelting cell of its Quality. It resets
 * to off each time it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Video;

public class EquipSelectAllByQuality : MonoBehaviour
{
    public int Quality;

    public EquipFusionListUI mEquipFusionListUI;
    
    private void OnEnable()
    {
        GetComponent<Toggle>().isOn = false;
    }

    public void OnClickSelectAllEquipByQuality()
    {
        mEquipFusionListUI.SelectAllSameQuality(Quality, GetComponent<Toggle>().isOn);
    }
}
