using UnityEngine;
using UnityEngine.UI;
using garravex;

/// <summary>
/// Uses an HP or MP restoring prop (PropType.AHpProp / AMpProp) on one troop: the prop's Param is
/// the share of HP or MP restored. The bag item is shown with its count; the window closes when
/// none is left.
/// </summary>
public class UsePropUI : UIWndBase
{
    public ItemUI Item;
    public Text Dec;
    public Button[] ArmyButton;
    public Text[] ArmyValue;

    uint mItemID;
    ItemUse mItemUse;

    public void Start()
    {
        for (int i = 0; i < ArmyButton.Length; i++)
        {
            int army = i;
            ArmyButton[i].onClick.AddListener(() => OnClickUseProp(army));
        }
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        if (msgId == WindowMsgID.UsePropShowUI)
        {
            mItemID = (uint)param;
            mItemUse = DicDataManager.GetInstance().dic_ItemUse[mItemID];
            Init();
        }
    }

    void Init()
    {
        Item.SetData(ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(mItemID));
        Dec.text = mItemUse.Des;
        bool isHp = (PropType)mItemUse.Type == PropType.AHpProp;
        for (int i = 0; i < ArmyButton.Length; i++)
        {
            ArmyProp prop = ArmyDataMgr.Instance().GetArmyList()[i];
            float percent = isHp ? prop.HpPercent : prop.MpPercent;
            ArmyValue[i].text = Util.GetArmyNameByType((ArmyType)i) + (isHp ? " 兵力 " : " 法力 ") + System.Math.Round(percent, 3) * 100 + "%";
            ArmyButton[i].interactable = prop.IsHaveMainRole() && prop.HpPercent > 0;
        }
    }

    void OnClickUseProp(int army)
    {
        if ((PropType)mItemUse.Type == PropType.AHpProp)
        {
            ArmyDataMgr.Instance().RvciveHp((ArmyType)army, mItemUse.Param);
        }
        else
        {
            ArmyDataMgr.Instance().RvciveMp((ArmyType)army, mItemUse.Param);
        }
        ISingleton<ItemDataMgr>.Instance().UseItem(mItemID, 1);
        if (ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(mItemID) == null)
        {
            Close();
        }
        else
        {
            Init();
        }
    }
}
