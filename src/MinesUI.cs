/*
 * Shows one mine: the EnterMines message loads its table row using the uint param, and the collect
 * button calls ResetMines for it and redraws. Init and the button need that message first, because
 * mine is null until then.
 */
using garravex;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 矿场界面
/// </summary>
public class MinesUI : UIWndBase
{
    private Mines mine;
    public MinesItem MItem;
    
    public Text Title;

    public override void InitUIData()
    {
        base.InitUIData();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        switch (msgId)
        {
            case WindowMsgID.EnterMines:
                mine = DicDataManager.GetInstance().dic_Mines[(uint)param];
                Init();
                break;
            default:
                break;
        }
    }

    private void Init()
    {
        Title.text = mine.Name;
        MItem.SetData(mine);
    }

    public void OnClickGetButton()
    {
        MinesMgr.Instance().ResetMines(mine.ID);
        Init();
    }
}
