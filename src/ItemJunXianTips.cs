/*
 * Fills a popup for one dic_JunXian entry, showing its name, an unlocked or locked status,
 * progress toward the unlock requirements while it is locked, the attribute bonus, and a
 * dic_Barracks value keyed by the entry's Quality. SetData must run first because it stores the id
 * that OnClickUse passes to JunXianMgr.UseJunxianByID. Both buttons then hide and destroy the
 * popup.
 */
using UnityEngine;
using UnityEngine.UI;
using ccU3DEngine;

public class ItemJunXianTips : MonoBehaviour
{
    public Text Name;
    public Text State;
    public Text AttrAdd;
    public Text MaxYuBeiBing;
    public Text UnLockBody;
    public Text UnLockRole;
    public GameObject UnLockPanel;
    public Button UseJunXian;
    private uint mID;
    public void SetData(uint id)
    {
        mID = id;
        garravex.Junxian info = DicDataManager.GetInstance().dic_JunXian[id];
        Name.text = info.Name;
        // The use button is interactable only in the unlocked case, and the requirement panel
        // appears only in the locked case.
        if (JunXianMgr.Instance().IsUnLock(id))
        {
            State.text = "可使用";
            State.text = Util.SetTextColor(State.text, "b4ff32");

            UseJunXian.interactable = true;
            UnLockPanel.SetActive(false);
        }
        else
        {
            State.text = "未解锁";
            State.text = Util.SetTextColor(State.text, "ff0000");

            UseJunXian.interactable = false;
            UnLockPanel.SetActive(true);
            // Each requirement line uses the green text once the current amount reaches the need
            // and red otherwise, e.g. 3 roles against NeedHero 5 shows red.
            if(JunXianMgr.Instance().TotalBody >= info.NeedBody)
            {
                UnLockBody.text = LanguageMgr.Instance.GetText("Tips_Color_Green_Percent", 
                    JunXianMgr.Instance().TotalBody, info.NeedBody);
            }
            else
            {
                UnLockBody.text = LanguageMgr.Instance.GetText("Tips_Color_Red_Percent", 
                    JunXianMgr.Instance().TotalBody, info.NeedBody);
            }
            // The role count is the number of owned items of type Role.
            int num = ItemDataMgr.Instance().GetItemNumByType(ItemType.Role);
            if(num >= info.NeedHero)
            {
                UnLockRole.text = LanguageMgr.Instance.GetText("Tips_Color_Green_Percent",
                    num, info.NeedHero);
            }
            else
            {
                UnLockRole.text = LanguageMgr.Instance.GetText("Tips_Color_Red_Percent", 
                    num, info.NeedHero);
            }

        }
        AttrAdd.text = LanguageMgr.Instance.GetText("Tips_Attr_Add",
            Util.GetAttrNameByID(info.AttrID), info.AttrMin);
        MaxYuBeiBing.text = DicDataManager.GetInstance().dic_Barracks[info.Quality].BarracksHp + "%";
    }
    public void OnClickCancel()
    {
        gameObject.SetActive(false);
        GameObject.Destroy(gameObject);
    }
    public void OnClickUse()
    {
        JunXianMgr.Instance().UseJunxianByID(mID);
        gameObject.SetActive(false);
        GameObject.Destroy(gameObject);
    }
}
