/*
 * Fills a role tip after the base class has set the icon and name. It looks up the Hero row for
 * ItemID, shows up to two profession icons and a colored rarity label, then fills the attribute
 * rows, the skill and the Zhenxing. With an owned ItemInfo it uses that instance's rolled
 * attributes, skill level, skill exp and quality. Without one it builds four base attributes from
 * the Hero row, with skill level 1 and the Item table quality.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;
using System.Collections.Generic;

public class ItemRoleTips : ItemOpTips
{
    public Image Profe1;
    public Image Profe2;
    public AttrUI[] AttrUIList;
    public SkillItem skill;
    public ItemZhenXing Zhenxing;
    public Text Rare;
    public Hero mHeroData;
    public override void ShowSelfItemData()
    {
        base.ShowSelfItemData();
        // ItemID must be a key of dic_Hero as well as of the Item table, since it is indexed
        // directly here and again below.
        mHeroData = DicDataManager.GetInstance().dic_Hero[ItemID];
        // A profession value of 0 means none: the icon is hidden here, and no sprite is loaded for
        // it further down.
        if (mHeroData.profes1 == 0)
        {
            Profe1.gameObject.SetActive(false);
        }
        else
        {
            Profe1.gameObject.SetActive(true);
        }

        if (mHeroData.profes2 == 0)
        {
            Profe2.gameObject.SetActive(false);
        }
        else 
        {
            Profe2.gameObject.SetActive(true);
        }

        if (mHeroData.profes1 != 0)
        {
            Profe1.sprite = ResourceManager.LoadSprite(Util.GetProfeIconNameByType((ProfeType)mHeroData.profes1));
        }
        if (mHeroData.profes2 != 0)
        {
            Profe2.sprite = ResourceManager.LoadSprite(Util.GetProfeIconNameByType((ProfeType)mHeroData.profes2));
        }
        Rare.text = Util.SetTextColor(DicDataManager.GetInstance().dic_TriggerRare[mHeroData.Rare].Name, (Quality)mHeroData.Rare);

        if (itemInfo != null)
        {
            // Owned role: each rolled attribute goes to the AttrUI with the same index, paired
            // with this instance's skill progress and quality.
            for (int i = 0; i < itemInfo.EquipAttrList.Count; i++)
            {
                AttrUIList[i].SetData(itemInfo, itemInfo.EquipAttrList[i]);
            }
            skill.SetData(mHeroData.Skill, itemInfo.skill_level, itemInfo.skill_exp);
            Zhenxing.SetData(mHeroData.Zhenxing, itemInfo.m_qaulity);
        }
        else
        {
            // No instance, so shown from a base id: the four BaseID/BaseValue pairs of the Hero
            // row become ItemAttr entries for AttrUIList slots 0 to 3, passed with no ItemInfo.
            List<ItemAttr> attrList = new List<ItemAttr>();
            Hero hero = DicDataManager.GetInstance().dic_Hero[ItemID];
            ItemAttr attr = new ItemAttr();
            attr.id = hero.BaseID1;
            attr.attrValue = hero.BaseValue1;
            attrList.Add(attr);
            ItemAttr attr2 = new ItemAttr();
            attr2.id = hero.BaseID2;
            attr2.attrValue = hero.BaseValue2;
            attrList.Add(attr2);
            ItemAttr attr3 = new ItemAttr();
            attr3.id = hero.BaseID3;
            attr3.attrValue = hero.BaseValue3;
            attrList.Add(attr3);
            ItemAttr attr4 = new ItemAttr();
            attr4.id = hero.BaseID4;
            attr4.attrValue = hero.BaseValue4;
            attrList.Add(attr4);

            for (int i = 0; i < attrList.Count; i++)
            {
                AttrUIList[i].SetData(null, attrList[i]);
            }
            // Preview values are skill level 1 with 0 exp, and the Zhenxing quality taken from the
            // Item table.
            skill.SetData(mHeroData.Skill, 1, 0);
            Zhenxing.SetData(mHeroData.Zhenxing, ItemData.Quality);
        }
    }
}
