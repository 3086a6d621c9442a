/*
 * Shows one exchange offer: the item on offer and the item the player must hand over, each with
 * its count from the item table's MarketNum, plus how many of the required item the player holds.
 * The exchange button can only be pressed when that stock covers the required count. Clicking it
 * grants the offered item, consumes the required one and sends the row's Flag to the exchange
 * window.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class ExchangeItemTips : MonoBehaviour
{
    public ItemUI exchange_item;
    public ItemUI need_item;

    public Text exchange_num;
    public Text need_num;

    public Button ExchangeButton;

    private int e_num;
    private int n_num;

    private int haveNum;

    private ItemInfo info;
    private uint mExchangeID;
    private uint mNeedID;
    private uint mFlag;
    /// <summary>
    /// 设置数据
    /// </summary>
    public void SetData(ExchangeData data)
    {
        // Kept so the click handler can act without the ExchangeData object.
        mFlag = data.Flag;
        mExchangeID = data.exchange_id;
        mNeedID = data.need_id;
        e_num = DicDataManager.GetInstance().dic_RandomItem[data.exchange_id].MarketNum;
        n_num = DicDataManager.GetInstance().dic_RandomItem[data.need_id].MarketNum;
        info = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(data.need_id);
        if (info != null)
        {
            haveNum = info.num;
        }
        else
        {
            haveNum = 0;
        }
        exchange_num.text = "对方商品数量 " + e_num;
        // Picks the green or red ratio text. For example, holding 3 of 5 needed shows red, and the
        // button below is disabled.
        if (haveNum >= n_num)
        {
            need_num.text = "我方商品数量 " + LanguageMgr.Instance.GetText("Tips_Color_Green_Percent", haveNum, n_num);
        }
        else
        {
            need_num.text = "我方商品数量 " + LanguageMgr.Instance.GetText("Tips_Color_Red_Percent", haveNum, n_num);
        }
       
        exchange_item.SetData(data.exchange_id);
        need_item.SetData(data.need_id);
        exchange_item.SetCount(e_num);
        need_item.SetCount(n_num);
        ExchangeButton.interactable = haveNum >= n_num;
    }
    /// <summary>
    /// 购买物品
    /// </summary>
    public void OnClickExchangeCallBack()
    {
        // Acts only while the exchange window is the one on show.
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.ExchangeUI)
        {
            ISingleton<ItemDataMgr>.Instance().GMGetItem(mExchangeID, e_num);
            ISingleton<ItemDataMgr>.Instance().UseItem(mNeedID, n_num);
            UIManager.Instance.SendMsg(WindowID.ExchangeUI, WindowMsgID.BuyItemCallBack, mFlag);
        }

    }
}
