/*
 * Skill tooltip. SetData fills the skill icon, the level and exp lines, the mana cost, a
 * description formatted with the skill's buff values, and per-quality values split from the Skill
 * row. A click calls OnClickSelfCallBack if the owner set one, and otherwise destroys the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class ItemSkillTips : MonoBehaviour
{
    public Text Dec;
    public Text SkillLevel;
    public Text SkillExp;
    public Text SkillCost;
    public SkillItem item;
    public Action OnClickSelfCallBack;
    public Text[] QualityValue;
    public Image QualityValueImg;

    public void SetData(uint id, uint level, uint exp)
    {
        item.SetData(id, level, exp);
        // Level 0 hides both the level line and the exp line.
        if (level == 0)
        {
            SkillLevel.gameObject.SetActive(false);
            SkillExp.gameObject.SetActive(false);
        }
        else
        {
            SkillLevel.gameObject.SetActive(true);
            SkillLevel.text = Util.SetTextColor(LanguageMgr.Instance.GetText("Tips_Skill_level", Util.GetDec((int)level)), Quality.Quality_Green);
            // The exp line shows only for levels 1 to 5, with the current exp and the amount this
            // level requires; from level 6 upward it is hidden.
            if (level < 6)
            {
                SkillExp.gameObject.SetActive(true);
                SkillExp.text = LanguageMgr.Instance.GetText("Tips_Skill_Exp", exp, Util.GetSkillExpBySkill(id, level));
            }
            else
            {
                SkillExp.gameObject.SetActive(false);
            }
        }
        SkillCost.text = LanguageMgr.Instance.GetText("Tips_Skill_Cost_Mp", Util.GetSkillCost(id));
        // The Skill row's Dec is a format string whose placeholders take the buff values returned
        // for this skill.
        Dec.text = string.Format(DicDataManager.GetInstance().dic_Skill[id].Dec, DicDataManager.GetInstance().GetBuffValueBySkill(id));
        InitQualityValue(DicDataManager.GetInstance().dic_Skill[id]);
        if (QualityValueImg != null && QualityValueImg.sprite == null)
        {
            QualityValueImg.sprite = ResourceManager.LoadSprite("ui_jinengpinzhi");
        }
        // The click handler is registered here rather than in Start, so it is active only after
        // SetData has run.
        UIEventListener.Get(this.gameObject).onClick = OnCloseSelfCallBack;
    }

    void InitQualityValue(garravex.Skill skill)
    {
        // Value holds entries separated by AppConst.GameFenHao; entry i is written to
        // QualityValue[i].
        string[] qualityValues = skill.Value.Split(AppConst.GameFenHao);
        // Skipped when no text slots are assigned.
        if (QualityValue.Length > 0)
        {
            for (int i = 0; i < qualityValues.Length; i++)
                QualityValue[i].text = qualityValues[i];
        }
    }

    public void OnCloseSelfCallBack(GameObject obj)
    {
        if (OnClickSelfCallBack != null)
        {
            OnClickSelfCallBack();
        }
        else
        {
            gameObject.SetActive(false);
            Destroy(gameObject);
        }
    }
}
