/*
 * Equipment window with tab toggles and one case panel per tab, sharing indexes. Tab 0 opens
 * first. Messages from tabs, make cells and smelting then switch panels or refresh them.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipUI : UIWndBase
{
    public EquipToggle[] ToggleList;

    public EquipCaseUI[] EquipCaseList;

    public override void InitUIData()
    {
        base.InitUIData();

        for (int i = 0;i<ToggleList.Length;i++)
        {
            ToggleList[i].GetComponent<Toggle>().isOn = (i == 0);

            ToggleList[i].SetData(i);

            EquipCaseList[i].gameObject.SetActive(i == 0);

            if (i == 0)
            {
                // Only the shown panel is filled; the others load when their tab is chosen.
                EquipCaseList[i].SetData(i);
            }
        }
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);

        if (msgId == WindowMsgID.ChangeBagTag)
        {
            UpdateEquipToggle((int) param);
        }else if (msgId == WindowMsgID.ChageBagItemToggle)
        {
            // Item selections update the make tips on panel 0, and FinishFusion rebuilds panel 1,
            // the smelting tab.
            EquipCaseList[0].UpdateTips((uint) param);
        }else if (msgId == WindowMsgID.FinishFusion)
        {
            EquipCaseList[1].SetData(1);
        }
    }

    private void UpdateEquipToggle(int type)
    {
        for (int i = 0;i<EquipCaseList.Length;i++)
        {
            EquipCaseList[i].gameObject.SetActive(i == type);

            if (i == type)
            {
                EquipCaseList[i].SetData(i);
            }
        }
    }


}
