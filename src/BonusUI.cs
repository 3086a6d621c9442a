/*
 * Fills the bonus breakdown for one army type: the position bonus, the active JunXian bonus,
 * formation bonuses, the star-rise bonus and achievement bonuses. SetData must run first, because
 * ShowZhenXing and GetAttrNameByIndex read the ArmyProp it stores in prop. AttrInfo is a plain
 * list of attributes searched by id. ShowZhenXing queries it for six ids and turns each nonzero
 * value into a coloured line through GetAttrNameByIndex and GetColor.
 */
using garravex;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class AttrInfo
{
    private List<ItemAttr> AttrList = new List<ItemAttr>();

    /// <summary>
    /// A linear search that returns the first attribute with the id, or 0 when none matches, which
    /// callers treat as no bonus. Duplicates added through AddAtrr are never summed.
    /// </summary>
    public int GetAttrValueByID(uint id)
    {
        foreach (ItemAttr attr in AttrList)
        {
            if (attr.id == id)
            {
                return attr.attrValue;
            }
        }
        return 0;
    }

    public void AddAtrr(ItemAttr attr)
    {
        AttrList.Add(attr);
    }
}

public class BonusUI : MonoBehaviour {

    public Text PostionBonus;
    public Text JunXianBonus;
    public Text Title;
    public GameObject RootObj;
    public Text[] ZhenXingBonus;
    public Text[] StarBonus;
    public Text[] AchBonus;

    /// <summary>
    /// Set in SetData; its base stats scale the formation percentages.
    /// </summary>
    ArmyProp prop;

    private int[] zhengxingAttr = new int[6];
    private List<string> templist = new List<string>();
    

    public void SetData(ArmyType type)
    {
        if (RootObj!=null)
        {
            UIEventListener.Get(RootObj).onClick = OnCloseSelfCallBack;
        }
        if (Title!=null)
        {
            Title.text = Util.GetArmyNameByType(type) + "加成";
        }
        // The type's numeric value indexes the army list and, plus one, the dic_Postion key, so
        // type 0 reads position 1.
        prop = ArmyDataMgr.Instance().GetArmyList()[(int)type];
        // 获取对应职位的描述
        Postion postionData = DicDataManager.GetInstance().dic_Postion[(uint)type + 1];
        PostionBonus.text = Util.GetAttrNameByID(postionData.AttrID) + "+" + postionData.AttrDev + "%";

        // 获取对应名臣效果
        Junxian junxianData = ISingleton<JunXianMgr>.Instance().GetUseJunXianData();
        if (junxianData == null)
        {
            JunXianBonus.text = "无";
        }
        else
        {
            JunXianBonus.text = Util.GetAttrNameByID(junxianData.AttrID) + "+" + junxianData.AttrMin;
        }
        // 获取对应的阵型信息
        ShowZhenXing((int)type);
        // 获取兵种对应的升星加成
        float attr = Util.GetAttrAddByStar((int)type, 1102);
        // One star value fills both the attack and the speed lines; for example, 0.1 shows as
        // +10%.
        if (attr == 0)
        {
            StarBonus[0].text = "无";
            StarBonus[0].gameObject.SetActive(true);
            StarBonus[1].gameObject.SetActive(false);
        }
        else
        {
            StarBonus[0].gameObject.SetActive(true);
            StarBonus[1].gameObject.SetActive(true);
            StarBonus[0].text = "攻击 +" + attr * 100 + "%";
            StarBonus[1].text = "速度 +" + attr * 100 + "%";
        }
        // 成就
        AchBonus[0].text = "兵力 +" + ISingleton<AchievementMgr>.Instance().GetAchArmyAttrByPos((ArmyType)type, 1101);
        AchBonus[1].text = "法力 +" + ISingleton<AchievementMgr>.Instance().GetAchArmyAttrByPos((ArmyType)type, 1103);
        AchBonus[0].gameObject.SetActive(true);
        AchBonus[1].gameObject.SetActive(true);

    }
    /// <summary>
    /// 显示升星信息
    /// </summary>
    private void ShowRiseStar()
    {
        
    }
    /// <summary>
    /// 显示Zhenxing
    /// </summary>
    private void ShowZhenXing(int type)
    {

        uint id = ArmyDataMgr.Instance().GetZhenXingID();
        int quality = ArmyDataMgr.Instance().GetZhenXingQuality();
        if (id == 0)
        {
            ZhenXingBonus[0].text = "无";
            ZhenXingBonus[0].gameObject.SetActive(true);
            for (int i = 1; i < ZhenXingBonus.Length; i++)
            {
                ZhenXingBonus[i].gameObject.SetActive(false);
            }
        }
        else
        {
            templist.Clear();
            // zhengxingAttr keeps a fixed order: entry i is labelled by case i of
            // GetAttrNameByIndex and coloured by GetColor, so reordering these ids would mislabel
            // them.
            zhengxingAttr[0] = Util.GetInfoByZhenXing(id, type, quality).GetAttrValueByID(1101);
            zhengxingAttr[1] = Util.GetInfoByZhenXing(id, type, quality).GetAttrValueByID(1102);
            zhengxingAttr[2] = Util.GetInfoByZhenXing(id, type, quality).GetAttrValueByID(1103);
            zhengxingAttr[3] = Util.GetInfoByZhenXing(id, type, quality).GetAttrValueByID(1104);
            zhengxingAttr[4] = Util.GetInfoByZhenXing(id, type, quality).GetAttrValueByID(3101);
            zhengxingAttr[5] = Util.GetInfoByZhenXing(id, type, quality).GetAttrValueByID(3102);
            // Zero values are skipped, so the remaining bonuses fill the first text slots in
            // order. Bonuses beyond ZhenXingBonus.Length are not shown.
            for (int i = 0; i < zhengxingAttr.Length; i++)
            {
                if (zhengxingAttr[i]!=0)
                {
                    templist.Add(Util.SetTextColor(GetAttrNameByIndex(zhengxingAttr[i], i), GetColor(zhengxingAttr[i], i)));
                }
            }
            for (int i = 0; i < ZhenXingBonus.Length; i++)
            {
                if (i<templist.Count)
                {
                    ZhenXingBonus[i].text = templist[i];
                    ZhenXingBonus[i].gameObject.SetActive(true);
                }
                else
                {
                    ZhenXingBonus[i].gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Cases 0 to 3 scale the army's base stat by add percent: a 5 percent bonus on 2000 HP gives
    /// 100, shown as 兵力+100. Cases 4 and 5 multiply the stat by add and append %. Negative values
    /// add no plus and keep their own minus sign.
    /// </summary>
    private string GetAttrNameByIndex(int add,int index)
    {
        string attrName = string.Empty;
        string attrValue = string.Empty;
        switch (index)
        {
            case 0:
                attrName = "兵力";
                attrValue = (prop.GetHP() * add * 0.01f).ToString();
                break;
            case 1:
                attrName = "攻击";
                attrValue = (prop.GetAtk() * add * 0.01f).ToString();
                break;
            case 2:
                attrName = "法力";
                attrValue = (prop.GetMp() * add * 0.01f).ToString();
                break;
            case 3:
                attrName = "速度";
                attrValue = (prop.GetSp() * add * 0.01f).ToString();
                break;
            case 4:
                attrName = "免伤";
                attrValue = prop.GetDecDamage() * add + "%";
                break;
            case 5:
                attrName = "暴击";
                attrValue = prop.GetCirt() * add + "%";
                break;
        }
        if (add >0)
        {
            attrName = attrName + "+" + attrValue;
        }
        else
        {
            attrName += attrValue;
        }
        return attrName;
    }

    /// <summary>
    /// Indices 4 and 5 are always purple; the others are green for gains and blue for zero or
    /// losses.
    /// </summary>
    private Quality GetColor(int add,int index)
    {
        Quality color = Quality.Quality_Green;
        if (index>3)
        {
            color = Quality.Quality_Purple;
        }
        else
        {
            if (add > 0)
            {
                color = Quality.Quality_Green;
            }
            else
            {
                color = Quality.Quality_Blue;
            }
        }
       
        return color;

    }

    public void OnCloseSelfCallBack(GameObject obj)
    {
        RootObj.SetActive(false);
    }
}
