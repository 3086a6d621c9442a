/*
 * Fills the detail panel for one army slot from the ArmyProp that ArmyDataMgr holds at the slot's
 * index. SetArmyData draws the attribute texts, the two skill slots (from the items in parts 4 and
 * 7), the swap buttons, the position items and the bonus panel, then shows the panel. The swap
 * buttons reorder the slot with a neighbour through ArmyDataMgr.SetArmyOrder and tell ArmyUI to
 * refresh. ArmyUI then calls UpdateArmyData to redraw the stored slot.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class ArmyDetailUI : MonoBehaviour
{

    public Text TitleName;
    public Image Profe;
    public Text ProfeName;
    public Text Zhanli;
    public Text Hit;
    public GameObject MainAttrPanel;
    public Text Name;
    public Text HpMax;
    public Text MpMax;
    public Text Atk;
    public Text Sp;
    public Text Fight;
    public GameObject CurArmyAddObj;
    public SkillItem ZhuSkill;
    public SkillItem MoushiSkill;
    public PostionItem[] PostionItemList;
    public BonusUI Bouns;
    public Button ForwardBtn;
    public Text ForwardBtnText;
    public Button BackwardBtn;
    public Text BackwardBtnText;
    public Text AddBtnText;
    /// <summary>
    /// This is the slot the swap buttons act on. SetArmyData sets it together with mArmyType, so
    /// both hold the same value after each call.
    /// </summary>
    [HideInInspector]
    public ArmyType CurArmyType;

    ArmyType mArmyType;
    ItemInfo mInfo;

    public void SetArmyData(ArmyType type)
    {
        CurArmyType = type;
        // The list is indexed by the enum's int value, so ArmyType 2 reads element 2.
        ArmyProp pArmyProp = ArmyDataMgr.Instance().GetArmyList()[(int)type];
        mInfo = pArmyProp.GetItemInfoByPart(4);
        //主角的属性
        MainAttrPanel.SetActive(mInfo != null);
        // The item in part 4 decides whether the attribute panel and the main skill are shown.
        // When there is no item there, the names, fight, hit, order buttons, positions and bonus
        // are still drawn.
        InitArmyOrder(type);
        if (null != mInfo)
        {
            ProfeType pro = (ProfeType)(int)pArmyProp.GetSubType();
            Profe.sprite = ResourceManager.LoadSprite(Util.GetProfeIconNameByType(pro));
            ProfeName.text = Util.GetProfeNameByType(pro);

            int hpValue = (int)pArmyProp.GetBaseHp();
            int atkValue = (int)pArmyProp.GetBaseAtk();
            int mpValue = (int)pArmyProp.GetBaseMp();
            int spValue = (int)pArmyProp.GetBaseSp();

            int addHpValue = (int)pArmyProp.GetAddHp();
            int addAtkValue = (int)pArmyProp.GetAddAtk();
            int addMpValue = (int)pArmyProp.GetAddMp();
            int addSpValue = (int)pArmyProp.GetAddSp();
            // Each stat shows the base value in one colour. Only when the bonus is above zero does
            // a second coloured "  +bonus" part follow. Base 500 with bonus 40 reads "500  +40",
            // and bonus 0 reads just "500".
            if (addHpValue > 0)
            {
                HpMax.text = Util.SetTextColor(hpValue.ToString(), "FF9B3CFF") + Util.SetTextColor("  +" + addHpValue, "B4FF32FF");
            }
            else
            {
                HpMax.text = Util.SetTextColor(hpValue.ToString(), "FF9B3CFF");
            }
            if (addAtkValue > 0)
            {
                Atk.text = Util.SetTextColor(atkValue.ToString(), "FF9B3CFF") + Util.SetTextColor("  +" + addAtkValue, "B4FF32FF");
            }
            else
            {
                Atk.text = Util.SetTextColor(atkValue.ToString(), "FF9B3CFF");
            }
            if (addMpValue > 0)
            {
                MpMax.text = Util.SetTextColor(mpValue.ToString(), "FF9B3CFF") + Util.SetTextColor("  +" + addMpValue, "B4FF32FF");
            }
            else
            {
                MpMax.text = Util.SetTextColor(mpValue.ToString(), "FF9B3CFF");
            }
            if (addSpValue > 0)
            {
                Sp.text = Util.SetTextColor(spValue.ToString(), "FF9B3CFF") + Util.SetTextColor("  +" + addSpValue, "B4FF32FF");
            }
            else
            {
                Sp.text = Util.SetTextColor(spValue.ToString(), "FF9B3CFF");
            }

            Fight.text = pArmyProp.GetArmyFight().ToString();

            // The skill is found in two steps: the item Id keys dic_Hero, and that hero's Skill
            // keys dic_Skill. The item's own skill level and exp go to the SkillItem.
            garravex.Hero hero = DicDataManager.GetInstance().dic_Hero[mInfo.Id];
            Skill skill = DicDataManager.GetInstance().dic_Skill[hero.Skill];
            ZhuSkill.SetData(skill.ID, mInfo.skill_level, mInfo.skill_exp);
            ZhuSkill.gameObject.SetActive(true);
        }
        else
        {
            ZhuSkill.gameObject.SetActive(false);
        }

        // The item in part 7 feeds the second skill slot the same way. Without that item, the slot
        // is hidden.
        ItemInfo mountInfo = ArmyDataMgr.Instance().GetArmyList()[(int)type].GetItemInfoByPart(7);
        if (null != mountInfo)
        {
            garravex.Hero _mHero = DicDataManager.GetInstance().dic_Hero[mountInfo.Id];
            Skill _mSkill = DicDataManager.GetInstance().dic_Skill[_mHero.Skill];
            MoushiSkill.SetData(_mSkill.ID, mountInfo.skill_level, mountInfo.skill_exp);
            MoushiSkill.gameObject.SetActive(true);
        }
        else
        {
            MoushiSkill.gameObject.SetActive(false);
        }
        Name.text = Util.GetArmyNameByType(type);
        TitleName.text = Name.text + "编制";
        AddBtnText.text = Name.text + "\n加成";
        Zhanli.text = LanguageMgr.Instance.GetText("Army_Battle_show", new object[] { Name.text, pArmyProp.GetArmyFight().ToString() });
        // dic_Postion keys start one above the enum value, so ArmyType 0 reads key 1.
        Hit.text = LanguageMgr.Instance.GetText("Army_Hit_show", new object[] { Name.text, DicDataManager.GetInstance().dic_Postion[(uint)((int)type) + 1].HitRateShow });
        this.gameObject.SetActive(true);
        mArmyType = type;
        // Index i is passed as EquipPosition i, so PostionItemList must follow that enum's order.
        // mInfo may be null here.
        for (int i = 0; i < PostionItemList.Length; i++)
        {
            PostionItemList[i].SetData(mArmyType, (EquipPosition)i, mInfo);
        }
        Bouns.SetData(type);

    }

    /// <summary>
    /// Listeners are removed first because this runs on every redraw; otherwise each refresh would
    /// add another handler and one click would swap several times. Type 0 gets only the forward
    /// button, Army_After only the backward one, and every other type gets both. Forward pairs with
    /// type + 1, and backward with type - 1.
    /// </summary>
    void InitArmyOrder(ArmyType type)
    {
        ForwardBtn.onClick.RemoveAllListeners();
        BackwardBtn.onClick.RemoveAllListeners();
        if ((int)type == 0)
        {
            ForwardBtn.gameObject.SetActive(true);
            ForwardBtn.onClick.AddListener(OnClickForward);
            BackwardBtn.gameObject.SetActive(false);
            ForwardBtnText.text = "与" + Util.GetArmyNameByType(type + 1) + "换位";
        }
        else if (type == ArmyType.Army_After)
        {
            ForwardBtn.gameObject.SetActive(false);
            BackwardBtn.gameObject.SetActive(true);
            BackwardBtn.onClick.AddListener(OnClickBackward);
            BackwardBtnText.text = "与" + Util.GetArmyNameByType(type - 1) + "换位";
        }
        else
        {
            ForwardBtn.gameObject.SetActive(true);
            ForwardBtn.onClick.AddListener(OnClickForward);
            BackwardBtn.gameObject.SetActive(true);
            BackwardBtn.onClick.AddListener(OnClickBackward);
            ForwardBtnText.text = "与" + Util.GetArmyNameByType(type + 1) + "换位";
            BackwardBtnText.text = "与" + Util.GetArmyNameByType(type - 1) + "换位";
        }
    }

    public void UpdateArmyData()
    {
        SetArmyData(mArmyType);
    }

    public void OnCloseDetailUI()
    {
        this.gameObject.SetActive(false);
    }

    public void OnClickShowCurArmyAdd()
    {
        CurArmyAddObj.SetActive(true);
    }
    public void OnClickForward()
    {
        // Swaps this slot with the next one, then sends the new index to ArmyUI, which rebuilds
        // the rows and redraws this panel.
        ArmyDataMgr.Instance().SetArmyOrder((int)CurArmyType, (int)CurArmyType + 1);
        UIManager.Instance.SendMsg(WindowID.ArmyUI, WindowMsgID.UpdateItemUI, CurArmyType + 1);
        this.gameObject.SetActive(false);
    }

    public void OnClickBackward()
    {
        ArmyDataMgr.Instance().SetArmyOrder((int)CurArmyType, (int)CurArmyType - 1);
        UIManager.Instance.SendMsg(WindowID.ArmyUI, WindowMsgID.UpdateItemUI, CurArmyType - 1);
        this.gameObject.SetActive(false);
    }

}
