/*
 * Star-rising screen for army equipment slots. RiseStarUI builds five RiseItem rows, one per army
 * type, each with four RisePosItem slots. A slot is identified by the packed index army * 4 + pos,
 * which travels through UI messages and is split again with / 4 and % 4. Selecting a slot shows
 * RiseStarTips for it; its rise button spends materials and rolls against the table's success
 * chance, then refreshes the panel and tells RiseStarUI to redraw that one slot. Star counts are
 * read and written through ArmyDataMgr, and closing the window calls its UpDateArmyData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using garravex;
public class RiseItem : MonoBehaviour
{
    public Text Name;
    public RisePosItem[] PosItem;
    public void SetData(int army)
    {
        Name.text = Util.GetArmyNameByType((ArmyType)army);
        // Fills positions 0 to 3, so PosItem needs at least four entries.
        for (int i = 0; i < 4; i++)
        {
            PosItem[i].SetData(army, i);
        }
    }

    public void UpdateData(int army, int pos)
    {
        PosItem[pos].SetData(army, pos);
    }
}

public class RisePosItem : MonoBehaviour
{
    public Text StarNum;
    public Image StarImage;
    public Image PosType;
    private int num;

    private int m_army;
    private int m_pos;

    /// <summary>
    /// When grop is false the toggle state is left alone, as in the tips panel. Otherwise only army
    /// 0, position 0 starts selected.
    /// </summary>
    public void SetData(int army, int pos, bool grop = true)
    {
        m_army = army;
        m_pos = pos;
        if (grop)
        {
            GetComponent<Toggle>().isOn = (army == 0 && pos == 0);
        }
        num = ArmyDataMgr.Instance().GetArmyPosStar(army, pos);
        StarNum.text = num.ToString();
        StarImage.sprite = ResourceManager.LoadSprite("icon_xingxing99");
        // The star icon shows only once the slot has at least one star.
        StarImage.gameObject.SetActive(num > 0);
        PosType.sprite = ResourceManager.LoadSprite(GetLoadTypeImageName(pos));
    }

    private string GetLoadTypeImageName(int pos)
    {
        string type = "equip_39104";
        // Positions outside 0 to 3 keep the position 0 icon.
        switch (pos)
        {
            case 0:
                type = "equip_39104";
                break;
            case 1:
                type = "equip_39105";
                break;
            case 2:
                type = "equip_39109";
                break;
            case 3:
                type = "equip_39111";
                break;
        }
        return type;
    }

    public void OnValueChanged()
    {
        if (GetComponent<Toggle>().isOn)
        {
            // Packs the slot into one number; for example, army 2 position 3 sends 11.
            UIManager.Instance.SendMsg(WindowID.RiseStarUI, WindowMsgID.RiseChangeItem, m_army * 4 + m_pos);
        }
    }
}

public class RiseStarTips : MonoBehaviour
{
    public RisePosItem item;
    public Text TypeName;
    public Text CurStart;
    public Text RiseStart;
    public Text CurAttr1;
    public Text RiseAttr1;
    public Text CurAttr2;
    public Text RiseAttr2;
    public GameObject TextPenel;
    public Text MaxStar;
    public Text Cost;
    public Text CostNum;
    public Text sProbability;
    public GameObject[] EffectList;

    private int num;
    private UpStar mCurUpStar;
    private UpStar mRiseUpStar;
    private uint cost_id;
    private int cost_num;
    private float proba = 0f;
    private int m_army;
    private int m_pos;

    /// <summary>
    /// Reads the slot's star count and fills the current values from dic_UpStar. At 30 stars or
    /// more, the next-level row and the cost panel are hidden and the max label is shown.
    /// </summary>
    public void SetData(int army, int pos)
    {
        m_army = army;
        m_pos = pos;
        item.SetData(army, pos, false);
        TypeName.text = GetTypeName(pos);
        num = ArmyDataMgr.Instance().GetArmyPosStar(army, pos);
        CurStart.text = num + "星";
        // Below 30 stars, the next level's entry num + 1 supplies the rise values, the cost and
        // the success chance.
        if (num < 30)
        {
            RiseStart.gameObject.SetActive(true);
            RiseAttr1.gameObject.SetActive(true);
            RiseAttr2.gameObject.SetActive(true);
            TextPenel.gameObject.SetActive(true);
            MaxStar.gameObject.SetActive(false);
            mRiseUpStar = DicDataManager.GetInstance().dic_UpStar[num + 1];
            RiseStart.text = (num + 1) + "星";
            RiseAttr1.text = mRiseUpStar.Value1 + "%";
            RiseAttr2.text = mRiseUpStar.Value2 + "%";
            string[] temp = mRiseUpStar.NeedID.Split(AppConst.GameFenHao);
            cost_id = uint.Parse(temp[0]);
            // NeedID holds the item id and then the count, separated by AppConst.GameFenHao.
            cost_num = int.Parse(temp[1]);
            Item item = DicDataManager.GetInstance().dic_Item[cost_id];
            Cost.text = Util.SetTextColor(item.Name, (Quality)item.Quality);
            // Shown as a negative number because the amount will be spent.
            CostNum.text = (-cost_num).ToString();
            proba = mRiseUpStar.Success;
            // Success is stored as a fraction, so 0.35 displays as 35%.
            sProbability.text = (proba * 100) + "%";
            // At zero stars there is no current-level entry to read, so both current values show
            // 0%.
            if (num == 0)
            {
                CurAttr1.text = "0%";
                CurAttr2.text = "0%";
            }
            else
            {
                mCurUpStar = DicDataManager.GetInstance().dic_UpStar[num];
                CurAttr1.text = mCurUpStar.Value1 + "%";
                CurAttr2.text = mCurUpStar.Value2 + "%";
            }
        }
        else
        {
            mCurUpStar = DicDataManager.GetInstance().dic_UpStar[num];
            CurAttr1.text = mCurUpStar.Value1 + "%";
            CurAttr2.text = mCurUpStar.Value2 + "%";
            RiseStart.gameObject.SetActive(false);
            RiseAttr1.gameObject.SetActive(false);
            RiseAttr2.gameObject.SetActive(false);
            TextPenel.gameObject.SetActive(false);
            MaxStar.gameObject.SetActive(true);
        }
    }

    private string GetTypeName(int pos)
    {
        string type = "武器栏";
        switch (pos)
        {
            case 0:
                type = "武器栏";
                break;
            case 1:
                type = "防具栏";
                break;
            case 2:
                type = "法宝栏";
                break;
            case 3:
                type = "坐骑栏";
                break;
        }
        return type;
    }

    public void OnClickRiseCallBack()
    {
        OnClickRiseStar(1f);
    }

    public void OnLongClickRiseCallBack()
    {
        // A long press uses a shorter tip duration: 0.25 instead of 1.
        OnClickRiseStar(0.25f);
    }

    /// <summary>
    /// Checks run in order, first the star maximum and then the material count. Neither failed
    /// check spends anything.
    /// </summary>
    private void OnClickRiseStar(float time)
    {
        if (num >= 30)
        {
            ISingleton<CommonTip>.Instance().ShowTip("已经达到最高星数", TipType.PopTip);
            return;
        }
        if (ISingleton<ItemDataMgr>.Instance().GetItemNumByType(cost_id) < cost_num)
        {
            ISingleton<CommonTip>.Instance().ShowTip("材料不足", TipType.PopTip);
            return;
        }
        // Fails when the draw is at or above proba; with a proba of 0.6, draws below 0.6 succeed.
        if (UnityEngine.Random.Range(0f, 1f) >= proba)
        {
            ISingleton<CommonTip>.Instance().ShowTip("升星失败", TipType.PopTip, time);
            // On failure the count drops to its multiple of ten; for example, 17 falls to 10 and 9
            // falls to 0.
            ArmyDataMgr.Instance().SetArmyPosStar(m_army, m_pos, num / 10 * 10);
            StartCoroutine(SetEffect(false));
        }
        else
        {
            ISingleton<CommonTip>.Instance().ShowTip("升星成功", TipType.PopTip, time);
            ArmyDataMgr.Instance().SetArmyPosStar(m_army, m_pos, num + 1);
            StartCoroutine(SetEffect(true));
        }
        // Materials are spent on success and failure alike. SetData then rereads the new star
        // count and cost before the list row is told to redraw.
        ISingleton<ItemDataMgr>.Instance().UseItem(cost_id, cost_num);
        SetData(m_army, m_pos);
        UIManager.Instance.SendMsg(WindowID.RiseStarUI, WindowMsgID.RiseStarCallBack, m_army * 4 + m_pos);
    }

    private IEnumerator SetEffectList(GameObject go)
    {
        // An effect that is already showing is left alone, so quick repeats do not restart it. A
        // newly shown effect hides after 0.45 seconds.
        if (!go.activeSelf)
        {
            go.SetActive(true);
            yield return new WaitForSeconds(0.45f);
            go.SetActive(false);
        }
    }

    public IEnumerator SetEffect(bool succe)
    {
        uint id = 0;
        int index = 0;
        // EffectList index 0 is the success effect and index 1 the failure effect; each plays with
        // its own sound id.
        if (succe)
        {
            id = 508;
            index = 0;
        }
        else
        {
            id = 509;
            index = 1;
        }
        MusicManager.Instance.Play(id);
        yield return new WaitForSeconds(0.01f);

        StartCoroutine(SetEffectList(EffectList[index]));
    }
}


public class RiseStarUI : UIWndBase
{
    public RiseItem[] ItemList;
    public RiseStarTips StartTips;

    public override void InitUIData()
    {
        base.InitUIData();
        Init();
    }

    private void Init()
    {
        for (int i = 0; i < 5; i++)
        {
            ItemList[i].SetData(i);
        }
        ShowTipsByInfo(0);
    }


    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        if (msgId == WindowMsgID.RiseChangeItem)
        {
            ShowTipsByInfo((int)param);
        }
        else if (msgId == WindowMsgID.RiseStarCallBack)
        {
            int index = (int)param;
            // Splits the packed index; for example, 11 redraws row 2, position 3.
            ItemList[index / 4].UpdateData(index / 4, index % 4);
        }
    }

    public void ShowTipsByInfo(int index)
    {
        StartTips.gameObject.SetActive(true);
        StartTips.SetData(index / 4, index % 4);
    }
    /// <summary>
    /// 关闭界面
    /// </summary>
    public override void Close()
    {
        base.Close();
        ArmyDataMgr.Instance().UpDateArmyData();
    }
}
