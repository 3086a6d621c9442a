/*
 * Make window. On StartMakeEquip it resolves the target item, either from the Shenbing table for
 * map requests or from the given ItemID. It then reads that item's MakeEquip recipe and fills one
 * EquipMakeItem per material. Making grants the item, consumes the materials and redraws with the
 * same request. OnClickMakeEquip therefore relies on temp1 and maketype set by an earlier
 * ShowMakeEquip.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EquipMakeUI : UIWndBase
{
    public EquipMakeItem NewEquip;

    public EquipMakeItem[] NeedEquipList;

    public Button MakeButton;

    public Text Title;

    public Text ButtonText;

    private int makeValue;

    private EquipMakeType maketype;

    private uint newid;

    private string[] temp1;

    private string[] temp2;

    private List<ItemInfo> removeEquip;

    public override void InitUIData()
    {
        base.InitUIData();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        if (msgId == WindowMsgID.StartMakeEquip)
        {
            maketype = (EquipMakeType)param;

            ShowMakeEquip(maketype);
            
        }
    }

    public void ShowMakeEquip(EquipMakeType type)
    {
        makeValue = 0;

        // Map requests key the Shenbing table by level id times 100 plus MapID; for example, level
        // 4 with MapID 53 gives 453.
        if (type.IsFromMap)      //从丛中获取的可直接打造的装备
        {
            newid = DicDataManager.GetInstance().dic_Shenbing[Util.GetNewIdByStateCountyLevel() * 100 + type.MapID].MakeEquip;

            // MapID 53 selects one title, and any other MapID selects the other.
            if (type.MapID == 53)
            {
                Title.text = "神兵冢";
            }
            else
            {
                Title.text = "法宝冢";
            }
            ButtonText.text = "召唤";
        }
        else
        {
            Title.text = "打造";
            ButtonText.text = Title.text;
            newid = type.ItemID; 
        }

        NewEquip.SetData(newid,0,true);

        // MakeFrom lists materials separated by GameJingHao, each an id and a count separated by
        // GameFenHao. Entry i fills NeedEquipList[i], so a recipe cannot list more materials than
        // there are slots.
        temp1 = DicDataManager.GetInstance().dic_MakeEquip[newid].MakeFrom.Split(AppConst.GameJingHao);

        for (int i = 0; i < temp1.Length; i++)
        {
            temp2 = temp1[i].Split(AppConst.GameFenHao);
            NeedEquipList[i].SetData(uint.Parse(temp2[0]),int.Parse(temp2[1]), false);
            makeValue = makeValue + NeedEquipList[i].CanMakeValue();
        }

        // The ready count must be exactly 5, meaning five slots each report enough material.
        MakeButton.interactable = makeValue == 5;

    }

    public void OnClickMakeEquip()
    {
        // Task progress and the new item are recorded before any material is taken.
        ISingleton<TaskMgr>.Instance().CommonTaskCheck(TaskCheckType.MakeEquip, newid,1);

        ISingleton<ItemDataMgr>.Instance().GMGetItem(newid,1,true);

        for (int i = 0; i < temp1.Length; i++)
        {
            temp2 = temp1[i].Split(AppConst.GameFenHao);
            int num = int.Parse(temp2[1]);

            // Equipment materials come back sorted lowest quality first, and the first num copies
            // are removed one by one.
            removeEquip = NeedEquipList[i].GetEquipInfo();

            // When the slot returns null (not equipment) or holds fewer copies than needed, the
            // material is consumed by id and count through UseItem instead.
            if ((removeEquip != null) && (num <= removeEquip.Count))
            {
                for (int j = 0; j<num; j++)
                {
                    ISingleton<ItemDataMgr>.Instance().RemoveItem(removeEquip[j]);
                }
            }
            else
            {
                ISingleton<ItemDataMgr>.Instance().UseItem(uint.Parse(temp2[0]), int.Parse(temp2[1]));
            }
        }

        // Redraws with the same request so the counts and button state reflect the consumed
        // materials.
        ShowMakeEquip(maketype);

        MusicManager.Instance.Play(507);
    }
}
