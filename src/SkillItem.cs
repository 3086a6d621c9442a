/*
 * Shows one skill's name, icon and quality frame from dic_Skill. On click it either runs an
 * assigned callback or opens the default skill tips with the stored id, level and exp.
 */
using System;
using garravex;
using UnityEngine;
using UnityEngine.UI;

public class SkillItem : MonoBehaviour
{
    public Text Name;
    public Image SkillImage;
    public Image Quality;

    protected uint mID;
    protected uint mLevel;
    protected uint mExp;
    public Action OnClickCallBack;

    public void SetData(uint id, uint level, uint exp = 0)
    {
        mID = id;
        mLevel = level;
        mExp = exp;

        var sk = DicDataManager.GetInstance().dic_Skill[id];
        Name.text = Util.SetTextColor(sk.Name, (global::Quality) mLevel);
        SkillImage.sprite = ResourceManager.LoadSprite(sk.Icon);
        // The frame uses at least level 1, while the name colour and the stored mLevel keep the
        // raw level, so level 0 still draws the level 1 frame.
        if (level < 1) level = 1;
        Quality.sprite = ResourceManager.LoadSprite(Util.GetQualityFrame((int) level));
        Quality.raycastTarget = false;
    }

    public void OnClickSkillCallBack()
    {
        if (OnClickCallBack != null)
        {
            // A set callback replaces the default tips entirely.
            OnClickCallBack();
        }
        else
        {
            TipsManager.GetInstance().LoadItemSkillTips(mID, mLevel, mExp);
        }
    }
}
