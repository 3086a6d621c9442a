/*
 * Draws the leader slot on the army window: the leader's item and name, the formation text and
 * whether it is in effect, and the strategy bar. Tapping the slot opens SelectRoleUI and sends it
 * a SelectEquip for the equip package at 5, 4.
 */
using UnityEngine;
using garravex;
using UnityEngine.UI;

public class LeaderItem : MonoBehaviour
{
    public Text Strategy;
    public Image StrategySlider;
    public Image Bg;
    public ItemUI item;
    public Text Name;
    public Text LeaderName;
    public Text zhenFaAction;
    public Text ZhenFaName;
    public Text ZhenFaDec;
    public Text ChangeLeaderDec;
    public Text ZhenXingDec;

    ArmyType mArmyType;

    public void OnClickEnterArmy(GameObject obj)
    {
        UIManager.Instance.ShowWindow(WindowID.SelectRoleUI, true);
        SelectEquip data = new SelectEquip();
        data.pType = PackageType.PackageType_Equip;
        data.pos_x = 5;
        data.pos_y = 4;
        UIManager.Instance.SendMsg(WindowID.SelectRoleUI, WindowMsgID.ArmyShowSelectUI, data);
    }


    public void SetData(ArmyType type)
    {
        this.mArmyType = type;
        ArmyProp prop = ArmyDataMgr.Instance().GetArmyList()[(int)type];
        UIEventListener.Get(this.gameObject).onClick = OnClickEnterArmy;
        Name.text = Util.GetArmyNameByType(type);
        float hpValue = 0f;
        if (prop.IsHaveMainRole())
        {
            ItemInfo info = prop.GetItemInfoByPart(4);
            item.gameObject.SetActive(true);
            Bg.gameObject.SetActive(false);
            item.SetData(info);
            // hpValue stays 0 when there is no main role, so the strategy cap falls back to 100.
            hpValue = info.GetAttrValueByID(2103u);
            LeaderName.text = DicDataManager.GetInstance().dic_Item[info.Id].Name;
            Formation _forma = DicDataManager.GetInstance().dic_Formation[DicDataManager.GetInstance().dic_Hero[info.Id].Zhenxing];
            ZhenFaName.text = _forma.Name;
            // Value is split on AppConst.GameFenHao, and the entry at quality minus one fills the
            // placeholder in Des. Quality 1 picks the first entry.
            ZhenFaDec.text = string.Format(_forma.Des, _forma.Value.Split(AppConst.GameFenHao)[ArmyDataMgr.Instance().GetZhenXingQuality() - 1]);
            ZhenFaName.gameObject.SetActive(true);
            ZhenFaDec.gameObject.SetActive(true);
            bool isAction = ArmyDataMgr.Instance().IsActionZhenFa();
            zhenFaAction.text = isAction ? "已生效" : "没生效";
            ChangeLeaderDec.text = "替换军师";
            // The extra formation note shows only while the formation is not in effect.
            ZhenXingDec.gameObject.SetActive(!isAction);
        }
        else
        {
            item.gameObject.SetActive(false);
            Bg.gameObject.SetActive(true);
            LeaderName.text = "无";

            ZhenFaName.gameObject.SetActive(false);
            ZhenFaDec.gameObject.SetActive(false);
            zhenFaAction.text = "无";
            ChangeLeaderDec.text = "任命军师";
            ZhenXingDec.gameObject.SetActive(false);
        }
        this.Strategy.text = ISingleton<GameDataMgr>.Instance().Strategy + "/" + (hpValue + 100f);
        // The cap is the item's attribute 2103 plus 100. With attribute 50 and strategy 30, the
        // text shows "30/150" and the bar fills to 0.2.
        this.StrategySlider.fillAmount = ISingleton<GameDataMgr>.Instance().Strategy / (hpValue + 100f);
    }
}
