/*
 * A row for one army type that shows its HP and a refill button, which moves reserve HP from
 * BarracksMgr into the army. SetData reads the ArmyProp at the enum's index in ArmyDataMgr's list.
 * The button is enabled only when the army has a main role and nonzero HP.
 */
using UnityEngine;
using UnityEngine.UI;


public class BarracksItem : MonoBehaviour 
{
    public Text Hp;
    public Image HpSlider;
    public Image Bg;
    public ItemUI item;
    public Text Name;
    public GameObject AttrPanel;
    public Button ADDButton;
    public Text AddDec;

    ArmyType mArmyType;

    ArmyProp prop;
	
    public void SetData(ArmyType type)
    {
        mArmyType = type;
        prop = ArmyDataMgr.Instance().GetArmyList()[(int)type];
        Name.text = Util.GetArmyNameByType(type);
        if (prop.IsHaveMainRole())
        {
            ItemInfo info = prop.GetItemInfoByPart((int)EquipPart.PART_Weapon);
            item.gameObject.SetActive(true);
            Bg.gameObject.SetActive(false);
            item.SetData(info);
            AttrPanel.SetActive(true);
            // HpPercent is a fraction rounded to three decimals before scaling; for example,
            // 0.4567 becomes 0.457 and displays as 45.7%.
            Hp.text = System.Math.Round(prop.HpPercent, 3) * 100 + "%";
            HpSlider.fillAmount = (float)System.Math.Round(prop.HpPercent, 3);
            ADDButton.interactable = true;
            AddDec.text = LanguageMgr.Instance.GetText("Barracks_Cost_Hp", System.Math.Round((1 - prop.HpPercent), 3) * 100);
            // An army at zero HP hides its item and disables refill.
            if (prop.HpPercent == 0)
            {
                item.gameObject.SetActive(false);
                Bg.gameObject.SetActive(false);
                ADDButton.interactable = false;
               
            }
        }
        else
        {
            ADDButton.interactable = false;
            AttrPanel.SetActive(false);
            item.gameObject.SetActive(false);
            Bg.gameObject.SetActive(true);
        }

        // The cost text is visible only while refill is possible.
        AddDec.gameObject.SetActive(ADDButton.interactable);
    }

    public void OnClickAddArmyMaxHp()
    {
        // The amount needed is 1 - HpPercent; an army at 0.7 needs 0.3, and the reserve must be at
        // least 0.3. UpdateHp receives the negative amount 0.7 - 1 = -0.3.
        if (ISingleton<BarracksMgr>.Instance().HpPercent >= (1 - prop.HpPercent))
        {
            ISingleton<BarracksMgr>.Instance().UpdateHp(prop.HpPercent - 1);
            ArmyDataMgr.Instance().RvciveHp(mArmyType, 1 - prop.HpPercent);
            SetData(mArmyType);
            UIManager.Instance.SendMsg(WindowID.BarracksUI, WindowMsgID.BarracksArmyReviceHp);
        }
        else
        {
            ISingleton<CommonTip>.Instance().ShowTip("预备兵血量不足");
        }
    }
}
