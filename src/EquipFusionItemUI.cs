/*
 * Smelting list cell. After the list has finished filling, a toggle change updates the cell's
 * highlight and adds or removes its item from the list's selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipFusionItemUI : ItemUI
{
    public EquipFusionListUI mEquipFusionListUI;

    public override void OnValueChanged()
    {
        if (mEquipFusionListUI.IsInitFinish)
        {
            ShowHighligth(GetComponent<Toggle>().isOn);
            mEquipFusionListUI.AddSelectNum(GetInfo(), GetComponent<Toggle>().isOn);
        }
    }
}
