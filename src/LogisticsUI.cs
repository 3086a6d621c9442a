/*
 * Window with a toggle per mine type group. ChangeBagTag loads that type's id list from MinesMgr
 * and shows it in LogisticsList. The get button resets every listed mine in MinesMgr and then
 * redraws the list.
 */
using System.Collections.Generic;
using UnityEngine.UI;
public class LogisticsUI : UIWndBase
{

    public LogisticsToggle[] ToggleList;

    public LogisticsListUI LogisticsList;
	private List<uint> TypeList;
	public override void InitUIData()
	{
		base.InitUIData();
		ShowToggles();
	}

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        switch (msgId)
        {
			case WindowMsgID.ChangeBagTag:
                SetLogisticsList((uint)param);
                break;
            default:
                break;
        }
    }

    public void OnClickGetButton()
    {
        if (TypeList!=null)
        {
            foreach (var item in TypeList)
            {
                // Each shown id is reset before the list is redrawn, so the rows read the updated
                // values.
                ISingleton<MinesMgr>.Instance().ResetMines(item);
            }
            LogisticsList.SetListData(TypeList);
        }
        
    }

	private void ShowToggles()
	{

		// Toggle i carries type i + 1 and only the first starts on, so the initial list of type 1
		// matches the selected toggle.
		for (uint i = 0; i < ToggleList.Length; i++)
		{
			ToggleList[i].GetComponent<Toggle>().isOn = i == 0;
			ToggleList[i].SetData(i + 1);
		}
		SetLogisticsList(1);
	}
	private void SetLogisticsList(uint tape)
	{
        TypeList = ISingleton<MinesMgr>.Instance().GetTypeIDList(tape);
		LogisticsList.SetListData(TypeList);
	}
}
