/*
 * Draws one army row on the ArmyUI list from the ArmyProp at the row's index. On tap, it asks
 * ArmyUI to open the detail panel for that slot. SetData sets the row type, the tap handler, the
 * attribute block when a main role exists, and the position icons.
 */
using UnityEngine;
using garravex;
using UnityEngine.UI;

public class ArmyItem : MonoBehaviour
{
    public Text Hp;
    public Image HpSlider;
    public Text Mp;
    public Image MpSlider;
    public Text Atk;
    public Text Sp;
    public Text Skill1;
    public Text Skill2;
    public Image Bg;
    public ItemUI item;
    public Image[] postionImages;
    public Text Name;
    public GameObject AttrPanel;
    public GameObject EnterArmyButton;
    [HideInInspector]
    public ArmyType mArmyType;


    public void OnClickEnterArmy(GameObject obj)
    {
        UIManager.Instance.SendMsg(WindowID.ArmyUI, WindowMsgID.ArmyEnterDetail, this.mArmyType);
    }


    public void SetData(ArmyType type)
    {
        this.mArmyType = type;
        ArmyProp prop = ArmyDataMgr.Instance().GetArmyList()[(int)type];
        UIEventListener.Get(this.gameObject).onClick = OnClickEnterArmy;
        Name.text = Util.GetArmyNameByType(type);
        EnterArmyButton.SetActive(true);

        if (prop.IsHaveMainRole())
        {
            int hpValue = (int)prop.GetHP();
            int atkValue = (int)prop.GetAtk();
            int speedValue = (int)prop.GetSp();
            int mpValue = (int)prop.GetMp();
            ItemInfo info = prop.GetItemInfoByPart(4);
            item.gameObject.SetActive(true);
            Bg.gameObject.SetActive(false);
            item.SetData(info);
            item.SetProfe((ProfeType)(int)prop.GetSubType());
            AttrPanel.SetActive(true);
            // Current values are the max scaled by the percent and truncated: a max of 1000 at
            // 0.45 reads "450/1000". The same percent fills the bar.
            Hp.text = (int)(hpValue * prop.HpPercent) + "/" + hpValue;
            this.Mp.text = (int)(mpValue * prop.MpPercent) + "/" + mpValue;
            this.HpSlider.fillAmount = prop.HpPercent;
            this.MpSlider.fillAmount = prop.MpPercent;
            this.Atk.text = atkValue.ToString();
            this.Sp.text = speedValue.ToString();
            Skill1.text = DicDataManager.GetInstance().dic_Skill[prop.GetSkill1()].Name;
            // A second skill ID of 0 shows 无 instead of doing a lookup.
            if (prop.GetSkill2() > 0)
            {
                Skill2.text = DicDataManager.GetInstance().dic_Skill[prop.GetSkill2()].Name;
            }
            else
            {
                Skill2.text = "无";
            }
        }
        else
        {
            AttrPanel.SetActive(false);
            item.gameObject.SetActive(false);
            Bg.gameObject.SetActive(true);
        }
        // This check comes after the branch, so it overrides it. At zero HP percent, the tap
        // handler, portrait, background and enter button are all removed, even when a main role
        // exists.
        if (prop.HpPercent == 0)
        {
            UIEventListener.Get(this.gameObject).onClick = null;
            item.gameObject.SetActive(false);
            Bg.gameObject.SetActive(false);
            EnterArmyButton.SetActive(false);
        }
        uint[] list = prop.GetArmyAllEquipmentID();
        // postionImages needs at least as many entries as the ID array. Icon i shows only for a
        // non-zero ID.
        for (int i = 0; i < list.Length; i++)
        {
            postionImages[i].gameObject.SetActive(list[i] == 0 ? false : true);
        }
    }
}
