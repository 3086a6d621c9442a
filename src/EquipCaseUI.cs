/*
 * Fills one tab of the equipment window. Type 0 lists the equipment ids that the level's smithy
 * row can make and shows make tips for the first one. Any other type lists bag equipment that is
 * eligible for smelting. EquipUI calls SetData when the tab is shown and forwards make-cell
 * selections to UpdateTips.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipCaseUI : MonoBehaviour
{
    public EquipListUI ListUI;

    public GameObject Tips;

    private int type;           // 0:装备打造 1:装备熔炼

    private uint id;

    private garravex.Factory mSmithy;

    private string[] temp;

    private List<object> list = new List<object>();

    public void SetData(int index)
    {
        type = index;
        // The smithy key is the level id times 1000 plus 109, so level 2 gives 2109;
        // EquipFusionListUI builds the same key.
        id = Util.GetNewIdByStateCountyLevel() * 1000 + 109;
        mSmithy = DicDataManager.GetInstance().dic_Smithy[id];
        if (list != null)
        {
            list.Clear();
        }
        if (type == 0)
        {
            // MakeEquip holds item ids separated by AppConst.GameFenHao, and the first id supplies
            // the tips shown initially.
            temp = mSmithy.MakeEquip.Split(AppConst.GameFenHao);
            foreach (string i in temp)
            {
                list.Add(uint.Parse(i));
            }
            ListUI.SetListData(list);
            EquipMakeTips tips = Tips.GetComponent<EquipMakeTips>();
            tips.ShowItemTips(uint.Parse(temp[0]));
        }
        else
        {
            // The list field is replaced here rather than cleared, so the next type 0 call clears
            // this new list.
            list = GetItemListCanFusion();
            ListUI.SetListData(list);
        }
    }

    private List<object> GetItemListCanFusion()
    {
        List<object> tem = new List<object>();
        List<ItemInfo> goods = ISingleton<ItemDataMgr>.Instance().GetItemList();
        foreach (ItemInfo info in goods)
        {
            // GetType() here must be ItemInfo's own numeric member, since object.GetType() returns
            // a Type and could not be compared with 3.
            if (info.GetType() == 3 && (int)info.package_type == 0 && info.SynthesisLevel == 0)
            {
                tem.Add(info);
            }
        }
        return tem;
    }

    public void UpdateTips(uint id)
    {
        // Only the make tab reacts, so selections on the smelting tab leave the tips unchanged.
        if (type == 0)
        {
            EquipMakeTips tips = Tips.GetComponent<EquipMakeTips>();
            tips.ShowItemTips(id);
        }
    }

}
