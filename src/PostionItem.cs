/*
 * Draws one slot of an army's formation, which is either a hero position or an equipment position.
 * SetData records the army type and position, looks up the item occupying that position in the
 * equipment package, and fills the name, background, star level, icon and up to four attribute
 * lines; hero positions can also be locked by level. Clicking opens a tips panel for the occupant,
 * or a selection window for an empty slot, and passes the same army type and position to it.
 */
#region

using UnityEngine;
using UnityEngine.UI;

#endregion

public class PostionItem : MonoBehaviour
{
    public ItemUI item;
    public Image postionBg;
    public Text postionName;
    public Text attr1;
    public Text attr2;
    public Text attr3;
    public Text attr4;
    public GameObject Suo;
    public GameObject StarPanel;
    public Text StarNun;
    public GameObject ItemEquipDevTips;
    public GameObject ItemRoleDevTips;

    private EquipPosition mPos;
    private ArmyType mType;
    /// <summary>
    /// Item occupying this position, looked up by army type and position; null for an empty slot.
    /// </summary>
    private ItemInfo curInfo;
    /// <summary>
    /// Info passed into SetData; its level feeds the second and third equipment attribute lines.
    /// </summary>
    private ItemInfo mInfo;
    /// <summary>
    /// Star level of an equipment position; it stays 0 for hero positions.
    /// </summary>
    private int star;

    public void SetData(ArmyType type, EquipPosition pos, ItemInfo info)
    {
        // The lock icon and click handler are restored on each call because SetUnLoackIamge shows
        // the lock and removes the handler for a locked slot.
        Suo.SetActive(false);
        UIEventListener.Get(gameObject).onClick = OnClickPostionItem;
        mInfo = info;
        mPos = pos;
        mType = type;
        postionName.text = GetPostionNameByPos(pos);
        star = 0;
        StarPanel.SetActive(false);
        // These five positions take hero items; every other position is equipment and gets a
        // per-position star level.
        if (pos == EquipPosition.Postion_Zhujiang_All //主将
            || pos == EquipPosition.Position_Qianfeng_ATK //前锋
            || pos == EquipPosition.Postion_Hujun_HP // 护军
            || pos == EquipPosition.Postion_Hufa_MP// 护法
            || pos == EquipPosition.Postion_Moushi_Skill)//谋士
        {
            postionBg.sprite = ResourceManager.LoadSprite("icon_jiawujiang");
        }
        else
        {
            postionBg.sprite = ResourceManager.LoadSprite("icon_jiazhuangbei");
            //读取配置  返回每个部位星级
            star = ArmyDataMgr.Instance().GetArmyPosStarByArmyPostion((int)type, (int)pos);

            // A star level of 0 keeps the star panel hidden.
            if (star > 0)
            {
                StarPanel.SetActive(true);
                StarNun.text = star.ToString();
            }
        }

        // The int casts of army type and position act as the slot coordinates, the same pair that
        // is sent as pos_x and pos_y to the selection windows.
        curInfo = ISingleton<ItemDataMgr>.Instance().GetItemByPostion(PackageType.PackageType_Equip, (int)type, (int)pos);

        if (curInfo != null)
        {
            item.SetData(curInfo);
        }

        item.gameObject.SetActive(curInfo != null);
        // This must run after curInfo and star are set, because the attribute lines read both.
        SetAttrByPos(pos);
    }


    private void SetUnLoackIamge(int level)
    {
        // Unlocked slots are left as they are. A locked slot hides its stars, shows the lock and
        // the unlock level in attr1, and drops the click handler so it opens nothing.
        if (ISingleton<JunXianMgr>.Instance().IsUnLockByLevel(level))
        {
            Suo.SetActive(false);
        }
        else
        {
            StarPanel.SetActive(false);
            Suo.SetActive(true);
            attr1.gameObject.SetActive(true);
            attr1.text = LanguageMgr.Instance.GetText("Level_UnLock_JunXian", level);
            UIEventListener.Get(gameObject).onClick = null;
            attr1.text = Util.SetTextColor(attr1.text, Quality.Quality_White);
        }
    }


    public void OnClickPostionItem(GameObject obj)
    {
        ShowSelectWnd();
    }

    private void ShowSelectWnd()
    {
        // These four equipment positions use the equipment tips and SelectEquipUI; all other
        // positions use the role tips and SelectRoleUI.
        if (mPos == EquipPosition.Position_Wuqi_ATK || mPos == EquipPosition.Postion_fangju_HP
            || mPos == EquipPosition.Postion_Fabao_Random || mPos == EquipPosition.Postion_Zuoji_SP)
        {
            // An occupied slot opens its tips panel set to this army and position; an empty one
            // opens the selection window with a SelectEquip request.
            if (curInfo != null)
            {
                ItemEquipDevTips.SetActive(true);
                ItemEquipDevTips device = ItemEquipDevTips.GetComponent<ItemEquipDevTips>();
                device.SetData(mType, mPos);
                ItemTipsBase tips = ItemEquipDevTips.GetComponent<ItemTipsBase>();
                tips.ShowItemTips(curInfo);
            }
            else
            {
                UIManager.Instance.ShowWindow(WindowID.SelectEquipUI, true);
                SelectEquip se = new SelectEquip();
                se.pType = PackageType.PackageType_Equip;
                se.pos_x = (int)mType;
                se.pos_y = (int)mPos;
                UIManager.Instance.SendMsg(WindowID.SelectEquipUI, WindowMsgID.ArmyShowSelectUI, se);

            }
        }
        else
        {
            if (curInfo != null)
            {
                ItemRoleDevTips.SetActive(true);
                ItemRoleDevTips device = ItemRoleDevTips.GetComponent<ItemRoleDevTips>();
                device.SetData(mType, mPos);
                device.ShowItemTips(curInfo);
            }
            else
            {

                UIManager.Instance.ShowWindow(WindowID.SelectRoleUI, true);
                SelectEquip se = new SelectEquip();
                se.pType = PackageType.PackageType_Equip;
                se.pos_x = (int)mType;
                se.pos_y = (int)mPos;
                UIManager.Instance.SendMsg(WindowID.SelectRoleUI, WindowMsgID.ArmyShowSelectUI, se);
            }
        }
    }

    private string GetPostionNameByPos(EquipPosition pos)
    {
        // Positions without a case get an empty name.
        string name = string.Empty;
        switch (pos)
        {
            case EquipPosition.Position_Wuqi_ATK:
                name = "武器";
                break;
            case EquipPosition.Position_Qianfeng_ATK:
                name = "前锋";
                break;
            case EquipPosition.Postion_fangju_HP:
                name = "防具";
                break;
            case EquipPosition.Postion_Hujun_HP:
                name = "护军";
                break;
            case EquipPosition.Postion_Zhujiang_All:
                name = "主将";
                break;
            case EquipPosition.Postion_Hufa_MP:
                name = "护法";
                break;
            case EquipPosition.Postion_Fabao_Random:
                name = "法宝";
                break;
            case EquipPosition.Postion_Moushi_Skill:
                name = "谋士";
                break;
            case EquipPosition.Postion_Zuoji_SP:
                name = "坐骑";
                break;
            default:
                break;
        }

        return name;
    }


    private void SetAttrByPos(EquipPosition pos)
    {
        // All four lines are hidden first so lines from a previous position don't stay visible.
        attr1.gameObject.SetActive(false);
        attr2.gameObject.SetActive(false);
        attr3.gameObject.SetActive(false);
        attr4.gameObject.SetActive(false);
        switch (pos)
        {
            case EquipPosition.Position_Wuqi_ATK://武器
            case EquipPosition.Postion_fangju_HP://防具
            case EquipPosition.Postion_Fabao_Random://法宝
            case EquipPosition.Postion_Zuoji_SP://坐骑
                {
                    if (curInfo != null)
                    {
                        // Bonuses from this position's star level are folded into the shown
                        // values.
                        float starAddBaseAttr = ArmyDataMgr.Instance().GetUpStarAddBaseAtrr(star);
                        float starAddZiZhi = ArmyDataMgr.Instance().GetUpStarAddZiZhiAtrr(star);
                        // Reads EquipAttrList entries 0 to 2, so the list needs at least three
                        // entries when mInfo is set, and at least one otherwise.
                        attr1.text = curInfo.GetShowAttrStr(curInfo.EquipAttrList[0].id, starAddBaseAttr);
                        attr1.gameObject.SetActive(true);
                        //If the instance is not null. 
                        if (mInfo != null)
                        {
                            // Without an mInfo, only the first line shows.
                            attr2.text = curInfo.GetShowZiZhiStr(curInfo.EquipAttrList[1].id, mInfo.level, starAddZiZhi);
                            attr3.text = curInfo.GetShowZiZhiStr(curInfo.EquipAttrList[2].id, mInfo.level, starAddZiZhi);
                            attr3.gameObject.SetActive(true);
                            attr2.gameObject.SetActive(true);
                        }
                    }
                    break;
                }
            case EquipPosition.Position_Qianfeng_ATK://前锋
                {
                    if (curInfo != null)
                    {
                        attr1.text = curInfo.GetShowZiZhiStr(2102, curInfo.level, 0);
                        attr1.gameObject.SetActive(true);
                    }
                    // This runs after attr1 is filled, so for a locked slot the unlock text
                    // replaces the attribute.
                    SetUnLoackIamge(9);
                    break;
                }
            case EquipPosition.Postion_Hujun_HP://护军
                {
                    if (curInfo != null)
                    {
                        attr1.text = curInfo.GetShowZiZhiStr(2101, curInfo.level, 0);
                        attr1.gameObject.SetActive(true);
                    }
                    SetUnLoackIamge(7);
                    break;
                }
            // The main-general position has no level lock and shows four attributes, with ids 2101
            // to 2104.
            case EquipPosition.Postion_Zhujiang_All://主将
                {
                    if (curInfo != null)
                    {
                        attr1.text = curInfo.GetShowZiZhiStr(2101, curInfo.level, 0);
                        attr2.text = curInfo.GetShowZiZhiStr(2102, curInfo.level, 0);
                        attr3.text = curInfo.GetShowZiZhiStr(2103, curInfo.level, 0);
                        attr4.text = curInfo.GetShowZiZhiStr(2104, curInfo.level, 0);
                        attr1.gameObject.SetActive(true);
                        attr2.gameObject.SetActive(true);
                        attr3.gameObject.SetActive(true);
                        attr4.gameObject.SetActive(true);
                    }
                    break;
                }
            case EquipPosition.Postion_Hufa_MP://护法
                {
                    if (curInfo != null)
                    {
                        // The displayed bonus is the 2103 value less 50, labelled with the name of
                        // attribute 1103.
                        attr1.text = Util.GetAttrNameByID(1103) + "  +" + (curInfo.GetAttrValueByZizhiID(2103, curInfo.level) - 50);
                        attr1.gameObject.SetActive(true);
                    }
                    SetUnLoackIamge(6);
                    break;
                }
            case EquipPosition.Postion_Moushi_Skill://谋士
                {
                    #region 谋士 技能显示
                    if (curInfo != null)
                    {
                        // The skill name comes from two lookups: first the hero record by the
                        // occupant's Id, then the skill by that hero's Skill field.
                        garravex.Hero model = DicDataManager.GetInstance().dic_Hero[curInfo.Id];
                        garravex.Skill skillData = DicDataManager.GetInstance().dic_Skill[model.Skill];
                        attr1.text = skillData.Name;
                        attr1.gameObject.SetActive(true);
                        #endregion
                    }
                    SetUnLoackIamge(8);
                    break;
                }
            default:
                break;
        }
        // Coloring is applied to all four lines, including hidden ones and any unlock text from
        // SetUnLoackIamge.
        attr1.text = Util.SetTextColor(attr1.text, Quality.Quality_Orange);
        attr2.text = Util.SetTextColor(attr2.text, Quality.Quality_Orange);
        attr3.text = Util.SetTextColor(attr3.text, Quality.Quality_Orange);
        attr4.text = Util.SetTextColor(attr4.text, Quality.Quality_Orange);
    }
}
