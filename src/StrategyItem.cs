/*
 * One strategy slot in the logistics panel. SetData looks up the slot's table row by id, shows the
 * name and speed text, and styles the slot by whether the player's rank unlocks it and whether an
 * item sits in that slot. Clicking the background opens the role selection window and sends it the
 * logistics package and this slot as its target.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class StrategyItem : MonoBehaviour
{
    public Text Name;
    public Text Dec1;
    public Text Dec2;
    public ItemUI item;
    public Image Bg;

    int pos;

    public void SetData(uint id)
    {
        pos = (int)id;
        Celuefu info = DicDataManager.GetInstance().dic_Strategy[id];
        Name.text = info.Name;
        Dec2.text = LanguageMgr.Instance.GetText("Strategy_Recive_Speed", info.CelueSeep);

        // Unlocked with an item: green text and the item's bonus. Unlocked and empty: grey speed
        // text and a zero bonus. Locked: background and item hidden, and the required rank shown
        // instead.
        if (ISingleton<JunXianMgr>.Instance().IsUnLockByLevel(info.Junxian))
        {
            Bg.gameObject.SetActive(true);
            ItemInfo itemInfo = HouQinDataMgr.Instance().GetHouQinProp(HouQinType.Strategy).GetItemInfoByPart((int)id);
            if (itemInfo != null)
            {
                item.SetData(itemInfo);
                item.gameObject.SetActive(true);
                Dec2.text = Util.SetTextColor(Dec2.text,"b4ff32");
                Dec1.text = LanguageMgr.Instance.GetText("Strategy_Max_Add", Util.SetTextColor((itemInfo.GetDevAttrValueByID(2103u) / 2).ToString(),"b4ff32"));
            }
            else
            {
                item.gameObject.SetActive(false);
                Dec2.text = Util.SetTextColor(Dec2.text, "808080");
                Dec1.text = LanguageMgr.Instance.GetText("Strategy_Max_Add", Util.SetTextColor(0.ToString(),"ffffff"));
            }
        }
        else
        {
            Bg.gameObject.SetActive(false);
            item.gameObject.SetActive(false);
            Dec2.text = Util.SetTextColor(Dec2.text, "808080");
            Dec1.text = LanguageMgr.Instance.GetText("Level_UnLock_JunXian", Util.GetDec(info.Junxian));

        }
        // Assigning with = replaces any earlier handler, so repeated SetData calls do not stack
        // clicks.
        UIEventListener.Get(Bg.gameObject).onClick = OnClickSwapRole;
    }

    public void OnClickSwapRole(GameObject obj)
    {
        UIManager.Instance.ShowWindow(WindowID.SelectRoleUI);//武将替换界面信息
        SelectEquip temp = new SelectEquip();
        temp.pType = PackageType.PackageType_HouQin;
        
       
        temp.pos_x = 0;
        // The slot id kept by SetData becomes the target row; the column is 0.
        temp.pos_y = pos;
        UIManager.Instance.SendMsg(WindowID.SelectRoleUI, WindowMsgID.ArmyShowSelectUI, temp);

    }
}
