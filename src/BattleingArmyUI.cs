/*
 * Drives the skill bar of one friendly army unit in battle. SeData reads up to three skill ids
 * from the ArmyAction and shows a panel for each skill found in the table. It colours each cost
 * red when it is above Mp and blue otherwise, and wires the click handlers. Every skill click goes
 * through OnClickSkillButton, which uses isClickSkill as a one-skill-at-a-time lock. The first
 * click either starts target selection or casts at once, and skillindex remembers which panel the
 * pending skill belongs to.
 */
using garravex;
using UnityEngine;
using UnityEngine.UI;


public class BattleingArmyUI : MonoBehaviour
{
    /** 技能tips界面 */
    public GameObject TipsPanel;
    public ItemSkillTips[] Tipslist;
    public BattleSkillItem SkillPanel1;
    public BattleSkillItem SkillPanel2;
    public BattleSkillItem SkillPanel3;
    public Image Icon;
    public Image IQuality;
    public Text SkillCost1;
    public Text SkillCost2;
    public Text SkillCost3;
    private uint SkillID1;
    private uint SkillID2;
    private uint SkillID3;
    private int cost1;
    private int cost2;  
    private int cost3;
    //技能二级对象
    private Skill mSkillData1;
    private Skill mSkillData2;
    private Skill mSkillData3;
    private ArmyAction mAction;
    //避免自动触发技能
    private bool isClickSkill;

    private ItemInfo info1;
    private ItemInfo info2;
    /// <summary>
    /// Panel number 1 to 3 of the last clicked skill; GetItemByIndex maps any other value to
    /// SkillPanel3.
    /// </summary>
    int skillindex = 1;
    /// <summary>
    /// Must run before any click or detail call, since those read the skill data, costs and info
    /// set here. Skill 3's panel gets the constant 7 and no ItemInfo lookup, unlike skills 1 and 2.
    /// </summary>
    public void SeData(ArmyAction action)
    {
        // Cleared so that a missing skill 1 or 2 keeps no info from the previous unit.
        info1 = null;
        info2 = null;
        UIEventListener.Get(TipsPanel).onClick = OnCloseSelfCallBack;
        SkillID1 = action.Skill1;
        SkillID2 = action.Skill2;
        SkillID3 = action.Skill3;
        mSkillData1 = DicDataManager.GetInstance().GetSkillDataByID(SkillID1);
        mSkillData2 = DicDataManager.GetInstance().GetSkillDataByID(SkillID2);
        mSkillData3 = DicDataManager.GetInstance().GetSkillDataByID(SkillID3);
        isClickSkill = true;
        mAction = action;
        Icon.sprite = ResourceManager.LoadSprite(mAction.actionProp.GetIcon());
        IQuality.sprite = ResourceManager.LoadSprite(Util.GetQualityFrame(mAction.actionProp.GetQuality()));
        if (mSkillData3 != null)
        {
            SkillPanel3.gameObject.SetActive(true);
            SkillPanel3.SetData(SkillID3, 7);
            SkillPanel3.ShowCancelButton(false);
            SkillPanel3.OnClickCallBack = OnClickSkill3Button;
            cost3 = mAction.Cost3;
            // Example: Cost3 30 with Mp 20 shows red, while equal values show blue, matching the
            // Mp >= cost test on click.
            if (cost3 > mAction.Mp)
            {
                SkillCost3.text = Util.SetTextColor(cost3.ToString(), Quality.Quality_Red);
            }
            else
            {
                SkillCost3.text = Util.SetTextColor(cost3.ToString(), Quality.Quality_Blue);
            }
            // Buttons start from IsCanUseSkill; SetButtonEnable later sets all three at once.
            SkillPanel3.SkillImage.gameObject.GetComponent<Button>().interactable = mAction.IsCanUseSkill;
        }
        else
        {
            SkillPanel3.gameObject.SetActive(false);
        }

        if (mSkillData1 != null)
        {
            SkillPanel1.gameObject.SetActive(true);
            info1 = Util.GetInfoBySkill(SkillID1);
            SkillPanel1.SetData(SkillID1, info1.skill_level, info1.skill_exp);
            SkillPanel1.ShowCancelButton(false);
            SkillPanel1.OnClickCallBack = OnClickSkill1Button;
            cost1 = mAction.Cost1;
            if (cost1 > mAction.Mp)
            {
                SkillCost1.text = Util.SetTextColor(cost1.ToString(), Quality.Quality_Red);
            }
            else
            {
                SkillCost1.text = Util.SetTextColor(cost1.ToString(), Quality.Quality_Blue);
            }
            SkillPanel1.SkillImage.gameObject.GetComponent<Button>().interactable = mAction.IsCanUseSkill;
        }
        else
        {
            SkillPanel1.gameObject.SetActive(false);
        }

        if (mSkillData2 != null)
        {
            SkillPanel2.gameObject.SetActive(true);
            info2 = Util.GetInfoBySkill(SkillID2);
            SkillPanel2.SetData(SkillID2, info2.skill_level, info2.skill_exp);
            SkillPanel2.ShowCancelButton(false);
            SkillPanel2.OnClickCallBack = OnClickSkill2Button;
            cost2 = mAction.Cost2;
            if (cost2 > mAction.Mp)
            {
                SkillCost2.text = Util.SetTextColor(cost2.ToString(), Quality.Quality_Red);
            }
            else
            {
                SkillCost2.text = Util.SetTextColor(cost2.ToString(), Quality.Quality_Blue);
            }
            SkillPanel2.SkillImage.gameObject.GetComponent<Button>().interactable = mAction.IsCanUseSkill;
        }
        else
        {
            SkillPanel2.gameObject.SetActive(false);
        }
        ISingleton<YinDaoMgr>.Instance().CheckYindao41();
    }

    /// <summary>
    /// 选中第一个技能后执行
    /// </summary>
    public void OnClickSkill1Button()
    {
        skillindex = 1;
        Util.LogBraranoFormat("友军释放技能:" + mSkillData1.Name);
        OnClickSkillButton(SkillID1, cost1);
    }
    public void OnClickSkill2Button()
    {
        skillindex = 2;
        Util.LogBraranoFormat("友军释放技能2" + mSkillData2.Name);
        OnClickSkillButton(SkillID2, cost2);
    }
    public void OnClickSkill3Button()
    {
        skillindex = 3;
        Util.LogBraranoFormat("友军释放技能3 " + mSkillData3.Name);
        OnClickSkillButton(SkillID3, cost3);
    }
    /// <summary>
    /// The Mp check uses Mp at click time, not the value used when the costs were coloured.
    /// </summary>
    private void OnClickSkillButton(uint id, int cost)
    {
        if (isClickSkill)
        {
            if (mAction.Mp >= cost)
            {
                isClickSkill = false;
                // Skills that need a target switch the action into target selection and show that
                // panel's cancel button. Single_Enemy picks enemies, and any other non-None type
                // picks the own side.
                EBufTargetType targetType = ISingleton<BuffDataMgr>.Instance().IsNeedSlectSkillTarget(id);
                if (targetType != EBufTargetType.None)
                {
                    /** 播放战斗UI的ui提示 */
                    ActionType targetActionType = targetType == EBufTargetType.Single_Enemy ? ActionType.Attack_Enemy : ActionType.Attack_Mine;
                    mAction.UseSkillResetSelectTarget(id, targetActionType);
                    GetItemByIndex(skillindex).ShowCancelButton(true);
                }
                else
                {
                    // The skill flag and id are set before OnSelectAttackTargetFinish runs, so
                    // they are already in place for it.
                    mAction.IsSkillAttack = true;
                    mAction.UseSkillID = id;
                    //直接释放技能，不需要选取目标
                    mAction.OnSelectAttackTargetFinish(null);
                }
            }
            else
            {
                Util.LogBrarano("mAction.Mp  " +mAction.Mp);
                CommonTip.Instance().ShowTip("Mp不足", TipType.PopTip, 1.5f);
            }
        }
        else
        {
            // While locked, a click cancels only if the pending panel shows its cancel button. An
            // untargeted cast never shows it, so later clicks only report that a skill is being
            // released.
            if (GetItemByIndex(skillindex).IsShowCancelButton())
            {
                // Passes the enemy list's living actions back to the action, then unlocks skill
                // clicks.
                mAction.CancleUseSkill(BattleManager.Instance().enemyActionList.GetNoDeadList());
                GetItemByIndex(skillindex).ShowCancelButton(false);
                isClickSkill = true;
            }
            else
            {
                CommonTip.Instance().ShowTip("释放技能中", TipType.PopTip, 1.5f);
            }
        }
    }
    private BattleSkillItem GetItemByIndex( int index)
    {
        if (index == 1)
        {
            return SkillPanel1;
        }
        else if (index==2)
        {
            return SkillPanel2;
        }
        else
        {
            return SkillPanel3;
        }
    }
    public void SetButtonEnable(bool enble)
    {
        SkillPanel1.SkillImage.gameObject.GetComponent<Button>().interactable = enble;
        SkillPanel2.SkillImage.gameObject.GetComponent<Button>().interactable = enble;
        SkillPanel3.SkillImage.gameObject.GetComponent<Button>().interactable = enble;
    }

    /// <summary>
    /// Only skills 1 and 2 get tip entries, so Tipslist needs at least two elements; info1 and
    /// info2 come from the last SeData.
    /// </summary>
    public void OnClickShowSkillDetail()
    {
        TipsPanel.SetActive(true);
        if (mSkillData1 !=null)
        {
            Tipslist[0].gameObject.SetActive(true);
            Tipslist[0].SetData(SkillID1, info1.skill_level, info1.skill_exp);
            Tipslist[0].OnClickSelfCallBack = OnClickSkillTips;
        }
        else
        {
            Tipslist[0].gameObject.SetActive(false);
        }
        if (mSkillData2 != null)
        {
            Tipslist[1].gameObject.SetActive(true);
            Tipslist[1].SetData(SkillID2,info2.skill_level,info2.skill_exp);
            Tipslist[1].OnClickSelfCallBack = OnClickSkillTips;
        }
        else
        {
            Tipslist[1].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Registered on TipsPanel in SeData, so clicking the panel itself closes it.
    /// </summary>
    public void OnCloseSelfCallBack(GameObject obj)
    {
        TipsPanel.SetActive(false);
    }

    public void OnClickSkillTips()
    {
        TipsPanel.SetActive(false);
    }
}
