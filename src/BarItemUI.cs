/*
 * One draw-type card. SetData shows the pool description, the first-draw marker and the counts of
 * the one-draw and ten-draw items held for that type, and passes those counts to the two draw
 * buttons. Clicking the icon opens the pool window for the stored type.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarItemUI : MonoBehaviour
{
    public Text Dec;
    public Image FirstImage;

    public GameObject Icon;
    public BarOneItemUI BarOneItem;
    public BarTenItemUI BarTenItem;

    public Text Num1;
    public Text Num2;

    private int mNum1;
    private int mNum2;

    /// <summary>
    /// Defaults to Coin, so a click before SetData opens the Coin pool.
    /// </summary>
    private BarType mType = BarType.Coin;




    private void Start()
    {
        UIEventListener.Get(Icon).onClick = OnClickShowBarPool;
    }

    private void OnClickShowBarPool(GameObject obj)
    {
        UIManager.Instance.ShowWindow(WindowID.BarPoolUI, true);
        UIManager.Instance.SendMsg(WindowID.BarPoolUI, WindowMsgID.EnterBarPool, mType);
    }

    public void SetData(BarType type)
    {
        mType = type;

        // Coin uses one pair of item ids; any other type uses the second pair.
        if (type == BarType.Coin)
        {
            Dec.text = "点击查看黄金武将池";
            SetItemNum(2211, 2212);
        }
        else
        {
            Dec.text = "点击查看钻石武将池";
            SetItemNum(2213, 2214);
        }

        FirstImage.gameObject.SetActive(ISingleton<BarMgr>.Instance().IsFirst(type));
        BarOneItem.SetData(type, mNum1);
        BarTenItem.SetData(type, mNum2);
    }

    /// <summary>
    /// 设置玩家持有的一抽和十抽的数量
    /// </summary>
    /// <param name="id1"></param>
    /// <param name="id2"></param>
    private void SetItemNum(uint id1, uint id2)
    {
        ItemInfo info1 = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(id1);

        // A null lookup is shown as a count of 0.
        if (info1 != null)
        {
            mNum1 = info1.num;
        }
        else
        {
            mNum1 = 0;
        }
        Num1.text = mNum1.ToString();

        ItemInfo info2 = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(id2);

        if (info2 != null)
        {
            mNum2 = info2.num;
        }
        else
        {
            mNum2 = 0;
        }

        Num2.text = mNum2.ToString();
    }



}
