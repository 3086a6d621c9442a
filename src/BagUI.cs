/*
 * Shows a BagBase grid next to a set of item tip panels. InitUIData starts the bag on common props
 * and shows tips for the first entry of the current page. Messages from the tabs and slots then
 * switch the filter, change the tip shown, or refresh the grid while keeping the selection.
 */
#region

using garravex;
using UnityEngine;

#endregion

public class BagUI : UIWndBase
{
    private ItemType bagType;
    protected PackageType BagPackType;

    public GameObject[] TipsList;
    public BagBase mBagBase;

    /// <summary>
    /// Picks which group of tip panels is used; PutIntoItem sets it, and it resets to InsideUse
    /// whenever the window is disabled.
    /// </summary>
    UseBagType useBagType;
    public override void InitUIData()
    {
        base.InitUIData();
        Init(); //首次打开背包  全部
        InitTips();
    }

    public void InitTips()
    {
        if (mBagBase.GetItemNum() > 0)
        {
            // Index (curPage - 1) * 50 is the first entry of the current page; on page 1 it is
            // entry 0.
            ShowTipsByInfo(mBagBase.BagItemList[(mBagBase.curPage - 1) * 50]);
        }
        else
        {
            ShowTipsByInfo(null);
        }

    }

    public virtual void Init()
    {
        mBagBase.Init(ItemType.Prop, PackageType.PackageType_Common);
    }  //初始化后  每次选择tag  update数据前调用

    private void SetBagCallBack()
    {
        if (mBagBase.GetItemNum() == 0)
        {
            ShowTipsByInfo(null);
        }
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        if (msgId == WindowMsgID.ChangeBagTag)//更改背包筛选条件 只是生成后  传递数据
        {
            BagToggleContent content = (BagToggleContent)param;
            BagPackType = content.pg;
            mBagBase.SetBag(content.ty, content.pg, SetBagCallBack, mBagBase.mCompareType);

        }
        else if (msgId == WindowMsgID.ChageBagItemToggle)
        {
            ShowTipsByInfo((ItemInfo)param);
        }
        else if (msgId == WindowMsgID.UpdateItemUI)
        {
            ItemInfo item;
            item = (ItemInfo)param;
            mBagBase.UpdateData(item, mBagBase.mCompareType);
        }
        else if (msgId == WindowMsgID.PutIntoItem)
        {
            useBagType = (UseBagType)(int)param;
            InitUIData();
        }

    }
    //打开界面的道具tips显示
    public virtual void ShowTipsByInfo(ItemInfo info)
    {
        for (int i = 0; i < TipsList.Length; i++)
        {
            if (info == null)
            {
                TipsList[i].SetActive(false);
            }
            else
            {

                // The panel index is the info's type minus one, shifted by 3 for OutsideUse: a
                // type of 2 gives panel 1 inside and panel 4 outside. With a single panel the
                // index is always 0.
                uint index = (uint)(info.GetType() - 1) + GetShowTipIndex(useBagType);
                if (TipsList.Length == 1)
                {
                    index = 0;
                }

                TipsList[i].SetActive(index == i);
                if (index == i)
                {
                    ItemTipsBase tip = TipsList[index].GetComponent<ItemTipsBase>();
                    tip.ShowItemTips(info);
                }
            }
        }
    }

    private uint GetShowTipIndex(UseBagType type)
    {
        uint tm = 0;
        if (type == UseBagType.OutsideUse)
        {
            tm = 3;
        }
        return tm;
    }

    private void OnDisable()
    {
        useBagType = UseBagType.InsideUse;
    }
}
