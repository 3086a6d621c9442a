/*
 * Renders one bond entry: its title, one row per member role, and two bonus lines for the level
 * tier and the quality tier. SetData reads member IDs from the config's Name field and finds the
 * saved bond state in IllstratedDataMgr. It then resets the member rows and fills them. Each bonus
 * line joins the current tier's text with a hint for the next tier. Member rows show the level and
 * quality the next tier requires, in green once an owned role reaches it.
 */
using UnityEngine;
using System.Collections.Generic;
using garravex;

public class JiBanItem : MonoBehaviour {

    public UnityEngine.UI.Text JiBanName;
    public List<JiBanArmyItem> jiBanArmyItem;
    public UnityEngine.UI.Text LevelAddition;
    public UnityEngine.UI.Text QualityAddition;
    string[] ArmyID;
    JiBanAdditionData jiBanData;
    Jiban jiBan;

    public void SetData(object data) {
        jiBan = (Jiban)data;
        // Name holds the member role IDs joined by the game separator.
        ArmyID = jiBan.Name.Split(AppConst.GameFenHao);
        InitData();

        SetArmyItemData();
        // The level line numbers its tier as JiBanCurLevelIndex plus 1, while the quality line
        // passes CurQualityMulti directly as the tier.
        LevelAddition.text = GetCurAddTextColor(jiBan.Name, ISingleton<IllstratedDataMgr>.Instance().JiBanCurLevelIndex(jiBan, jiBanData.CurLevelMulti) + 1, "等级", jiBan.BaseID1, AddType.Level)
            + GetNextLevelAddValue(jiBan, jiBanData, jiBan.BaseID1, AddType.Level);

        QualityAddition.text = GetCurAddTextColor(jiBan.Name, jiBanData.CurQualityMulti, "品阶", jiBan.BaseID2, AddType.Quality)
            + GetNextLevelAddValue(jiBan, jiBanData, jiBan.BaseID2, AddType.Quality);


        JiBanName.text = Util.SetTextColor(jiBan.Title, Quality.Quality_Orange);
        
    }

    void InitData() {
        // Takes the first state entry whose JiBanId matches. With no match, jiBanData keeps its
        // previous value.
        foreach (var item in ISingleton<IllstratedDataMgr>.Instance().JiBanAddData) {
            if (item.JiBanId == jiBan.ID) {
                jiBanData = item;
                break;
            }
        }
        // Clears all click callbacks first, so only rows that get an owned role with bag info
        // become clickable again.
        foreach (var item in jiBanArmyItem) {
            item.Item.OnClickCallBack = null;
            item.Item.SetDefaultValue2();
        }
    }

    void SetArmyItemData() {
        for (int i = 0; i < jiBanArmyItem.Count; i++) {

            // Rows beyond the number of member IDs are hidden: three IDs and five rows hide rows 3
            // and 4.
            if ((i + 1) > ArmyID.Length) {
                jiBanArmyItem[i].gameObject.SetActive(false);
            } else {
                jiBanArmyItem[i].gameObject.SetActive(true);
                uint id = uint.Parse(ArmyID[i]);
                List<uint> roleList = ISingleton<ItemDataMgr>.Instance().GetItemIdListByType(ItemType.Role);
                // Roles with bag info get a click handler that opens role details; otherwise the
                // row gets no handler.
                if (roleList.Contains(id)) {
                    ItemInfo info = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(id);
                    if (info != null) {
                        jiBanArmyItem[i].Item.OnClickCallBack = OnClickCallBack;
                        jiBanArmyItem[i].Item.SetData(info);
                    } else {
                        jiBanArmyItem[i].Item.SetData(id + 20000u);
                    }

                    jiBanArmyItem[i].Item.name = id.ToString();
                    jiBanArmyItem[i].TargetLevel.text = NextLevel(jiBan, jiBanData.CurLevelMulti, info);
                    jiBanArmyItem[i].TargetQuality.text = NextQuality(jiBan, jiBanData.CurQualityMulti, info);
                } else {
                    jiBanArmyItem[i].Item.SetDefaultValue();
                    jiBanArmyItem[i].Item.name = "item";
                    jiBanArmyItem[i].Item.SetIcon("icon_weizhi");
                    jiBanArmyItem[i].TargetLevel.text = Util.SetTextColor("未拥有", "999999");
                    jiBanArmyItem[i].TargetQuality.text = Util.SetTextColor("未拥有", "999999");
                }
                // This line indexes dic_Item directly, so every member ID must exist there or a
                // KeyNotFoundException is thrown.
                jiBanArmyItem[i].ArmyName.text = Util.SetTextColor(DicDataManager.GetInstance().dic_Item[id].Name, Quality.Quality_Orange);
            }
        }
    }

    void OnClickCallBack(object info) {
        TipsManager.GetInstance().LoadRoleDevTips((ItemInfo)info);
    }

    //得到下一级加成的值
    string GetNextLevelAddValue(Jiban jiban,JiBanAdditionData jiBanData, uint baseid, AddType type) {
        // Returns null when the current tier is not in the threshold list. Null adds nothing when
        // concatenated in SetData.
        string str = null;
        string[] attr = null;
        string[] level = null;
        switch (type) {
            case AddType.Level: {
                    attr = jiban.BaseValue1.Split(AppConst.GameFenHao);
                    level = jiban.Level.Split(AppConst.GameFenHao);
                    // Thresholds and bonus values are parallel lists. With Level 10, 20, 30,
                    // BaseValue1 5, 10, 15 and current tier 20, the match is at index 1 and the
                    // hint shows +15. At tier 30 it shows the maximum-reached text.
                    for (int i = 0; i < level.Length; i++) {
                        if (jiBanData.CurLevelMulti == uint.Parse(level[i])) {
                            if (i < (level.Length - 1)) {
                                str = Util.SetTextColor("        下一重  " + Util.GetAttrNameByID(baseid) + "+" + attr[i + 1], "999999");
                            } else {
                                str = Util.SetTextColor("        已达到最高重数", Quality.Quality_Green);
                            }
                            break;
                        }
                    }
                }
                break;
            case AddType.Quality: {
                    attr = jiban.BaseValue2.Split(AppConst.GameFenHao);
                    level = jiban.Quality.Split(AppConst.GameFenHao);
                    for (int i = 0; i < level.Length; i++) {
                        if (jiBanData.CurQualityMulti == uint.Parse(level[i])) {
                            if (i < (level.Length - 1)) {
                                str = Util.SetTextColor("        下一重  " + Util.GetAttrNameByID(baseid) + "+" + attr[i + 1], "999999");
                            } else {
                                str = Util.SetTextColor("        已达到最高重数", Quality.Quality_Green);
                            }
                            break;
                        }
                    }
                }
                break;
        }
        return str;
    }

    string GetCurAddTextColor(string armyID, int curMulti, string textType, uint baseid, AddType type) {
        string color = null;
        // The line uses quality color 2 only when every member role is owned; otherwise it uses
        // 999999.
        if (ISingleton<IllstratedDataMgr>.Instance().IsHaveAllArmy(armyID)) {
            color = Util.GetQualityColor(2);
        } else {
            color = "999999";
        }
        string str = Util.SetTextColor(Util.GetDec(curMulti) + "重" + textType + "羁绊  " + Util.GetAttrNameByID(baseid) + "+" + ISingleton<IllstratedDataMgr>.Instance().GetLevelAddValue(jiBan, jiBanData, type), color);
        return str;
    }

    string NextLevel(Jiban jiban,uint level,ItemInfo baginfo) {
        string nextLevel = null;
        string[] levels = jiban.Level.Split(AppConst.GameFenHao);
        // Finds the current threshold and targets the next one, or repeats it at the top tier.
        // With Level 10, 20, 30, tier 10 targets 20 and tier 30 stays at 30.
        for (int i = 0; i < levels.Length; i++) {
            if (uint.Parse(levels[i]) == level) {
                if (i < (levels.Length - 1)) {
                    nextLevel = levels[i + 1];
                } else {
                    nextLevel = levels[i];
                }
                break;
            }
        }
        // The text is green only for an owned role whose level reaches the target, such as level
        // 25 against 20. With bag info present, the current tier must appear in the list so that
        // nextLevel is not null when parsed.
        if (baginfo != null && baginfo.level >= uint.Parse(nextLevel)) {
            return Util.SetTextColor(nextLevel + "级", Quality.Quality_Green);
        } else {
            return Util.SetTextColor(nextLevel + "级","999999");
        }
    }

    string NextQuality(Jiban jiban, int curQuality, ItemInfo baginfo) {
        string nextQuality = null;
        string[] qualitys = jiban.Quality.Split(AppConst.GameFenHao);
        for (int i = 0; i < qualitys.Length; i++) {
            if (curQuality == int.Parse(qualitys[i])) {
                if (i < (qualitys.Length - 1)) {
                    nextQuality = qualitys[i + 1];
                } else {
                    nextQuality = qualitys[i];
                }
                break;
            }
        }
        // Uses the same rule for quality: green once the owned role's quality reaches the next
        // threshold.
        if (baginfo != null && baginfo.m_qaulity >= int.Parse(nextQuality)) {
            return Util.SetTextColor("品阶" + nextQuality, Quality.Quality_Green);
        } else {
            return Util.SetTextColor("品阶" + nextQuality, "999999");
        }
    }
}
