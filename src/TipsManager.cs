/*
 * Builds popup tip panels: each loader loads a prefab from an asset bundle path through
 * ResourceManager, clones it under one shared root, gets the tip's script component from the clone
 * and passes it the data to show. LoadItemTips picks the matching item-tip loader from the item's
 * type, taken either from an ItemInfo or from a numeric id looked up in DicDataManager. The shared
 * root is read from UIManager.Instance.TipRoot only inside GetInstance, so GetInstance must run
 * before any loader or ClearTips. ClearTips works on that same root, so it reaches every tip the
 * loaders have added.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TipsManager
{
    /// <summary>
    /// Parent object for every cloned tip. It is static and assigned once, on the first GetInstance
    /// call, so a later change to UIManager's TipRoot is not picked up here.
    /// </summary>
    private static GameObject wndRoot;

    /// <summary>
    /// Created lazily by GetInstance and then reused by every later call.
    /// </summary>
    private static TipsManager instance = null;

    /// <summary>
    /// Does no setup. An object built directly with this constructor still relies on GetInstance
    /// having already set wndRoot, because the loaders read that static field.
    /// </summary>
    public TipsManager()
    {
    }

    public static TipsManager GetInstance()
    {
        // Only the first call enters this branch. Later calls return the same object and leave
        // wndRoot as it was.
        if (instance == null)
        {
            instance = new TipsManager();
            // UIManager.Instance and its TipRoot must already exist at the first GetInstance call.
            // Otherwise wndRoot stays null and every later clone or ClearTips call has no parent
            // to use.
            wndRoot = UIManager.Instance.TipRoot;
        }
        return instance;
    }

    public void ClearTips()
    {
        // Passes the shared root's transform to Util.ClearChild, so it acts on every tip the
        // loaders below have cloned under that root.
        Util.ClearChild(wndRoot.transform);
    }

    /// <summary>
    /// Sends an ItemInfo to the item-tip loader for its type and returns the tip component that
    /// loader created.
    /// </summary>
    public ItemTipsBase LoadItemTips(ItemInfo itemInfo)
    {
        ItemTipsBase tips;
        // Casts the value returned by ItemInfo's own GetType method to ItemType. Six cases are
        // listed, and each one calls the ItemInfo overload of its loader.
        switch ((ItemType)itemInfo.GetType())
        {
            case ItemType.Prop:
                tips = this.LoadPropTips(itemInfo);
                break;
            case ItemType.Equip:
                tips = this.LoadEquipTips(itemInfo);
                break;
            case ItemType.Material:
                tips = this.LoadMaterTips(itemInfo);
                break;
            case ItemType.Role:
                tips = this.LoadRoleTips(itemInfo);
                break;
            case ItemType.Piece:
                tips = this.LoadRolePieceTips(itemInfo);
                break;
            case ItemType.Enemy:
                tips = this.LoadEnemyTips(itemInfo);
                break;
            // Any type not listed above, for example one added to ItemType later, falls back to
            // the prop tip layout instead of failing.
            default:
                tips = this.LoadPropTips(itemInfo);
                break;
        }
        return tips;
    }

    /// <summary>
    /// Same routing as the ItemInfo overload, but it starts from a numeric id. The tip is then
    /// filled from that id and not from a player-owned item.
    /// </summary>
    public ItemTipsBase LoadItemTips(uint id)
    {
        ItemTipsBase tips;
        // If the lookup returns null for an unknown id, reading Type on the next line throws
        // NullReferenceException.
        garravex.Item itemData = DicDataManager.GetInstance().GetItemDataByID(id);
        // Example: an id whose data has Type equal to ItemType.Equip goes to LoadEquipTips(id),
        // which clones the ItemEquipTips prefab and calls ShowItemTips(id).
        switch ((ItemType)itemData.Type)
        {
            case ItemType.Prop:
                tips = this.LoadPropTips(id);
                break;
            case ItemType.Equip:
                tips = this.LoadEquipTips(id);
                break;
            case ItemType.Material:
                tips = this.LoadMaterTips(id);
                break;
            case ItemType.Role:
                tips = this.LoadRoleTips(id);
                break;
            case ItemType.Piece:
                tips = this.LoadRolePieceTips(id);
                break;
            case ItemType.Enemy:
                tips = this.LoadEnemyTips(id);
                break;
            default:
                tips = this.LoadPropTips(id);
                break;
        }
        return tips;
    }

    public ItemTipsBase LoadPropTips(ItemInfo iteminfo)
    {
        // Every loader follows this pattern: load the prefab by bundle path and asset name, clone
        // it under wndRoot, then fetch the tip script from the clone. Each call adds a new clone,
        // and earlier tips stay in place until ClearTips runs.
        ItemTipsBase tips = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemPropTips", "ItemPropTips", false), wndRoot).GetComponent<ItemPropTips>();
        // If the prefab lacks the requested component, GetComponent returns null and this call
        // throws NullReferenceException.
        tips.ShowItemTips(iteminfo);
        return tips;
    }

    public ItemTipsBase LoadPropTips(uint baseId)
    {
        ItemTipsBase tips = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemPropTips", "ItemPropTips", false), wndRoot).GetComponent<ItemPropTips>();
        tips.ShowItemTips(baseId);
        return tips;
    }

    /// <summary>
    /// The Dev variants use their own prefabs and take only an ItemInfo. LoadItemTips never chooses
    /// them, so callers must request them directly.
    /// </summary>
    public ItemTipsBase LoadPropDevTips(ItemInfo iteminfo)
    {
        ItemTipsBase tips = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemPropDevTips", "ItemPropDevTips", false), wndRoot).GetComponent<ItemPropDevTips>();
        tips.ShowItemTips(iteminfo);
        return tips;
    }

    public ItemTipsBase LoadMaterTips(uint baseId)
    {
        ItemTipsBase tips = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemMaterTips", "ItemMaterTips", false), wndRoot).GetComponent<ItemMaterTips>();
        tips.ShowItemTips(baseId);
        return tips;
    }

    public ItemTipsBase LoadMaterTips(ItemInfo iteminfo)
    {
        ItemTipsBase tips = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemMaterTips", "ItemMaterTips", false), wndRoot).GetComponent<ItemMaterTips>();
        tips.ShowItemTips(iteminfo);
        return tips;
    }

    public ItemTipsBase LoadMaterDevTips(ItemInfo iteminfo)
    {
        ItemTipsBase tips = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemMaterDevTips", "ItemMaterDevTips", false), wndRoot).GetComponent<ItemMaterDevTips>();
        tips.ShowItemTips(iteminfo);
        return tips;
    }

    public ItemTipsBase LoadEquipTips(ItemInfo iteminfo)
    {
        ItemTipsBase tips = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemEquipTips", "ItemEquipTips", false), wndRoot).GetComponent<ItemEquipTips>();
        tips.ShowItemTips(iteminfo);
        return tips;
    }

    public ItemTipsBase LoadEquipDevTips(ItemInfo iteminfo)
    {
        ItemTipsBase tips = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemEquipDevTips", "ItemEquipDevTips", false), wndRoot).GetComponent<ItemEquipDevTips>();
        tips.ShowItemTips(iteminfo);
        return tips;
    }

    public ItemTipsBase LoadEquipTips(uint baseId)
    {
        ItemTipsBase tips = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemEquipTips", "ItemEquipTips", false), wndRoot).GetComponent<ItemEquipTips>();
        tips.ShowItemTips(baseId);
        return tips;
    }

    public ItemTipsBase LoadRoleTips(ItemInfo iteminfo)
    {
        ItemTipsBase tips = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemRoleTips", "ItemRoleTips", false), wndRoot).GetComponent<ItemRoleTips>();
        tips.ShowItemTips(iteminfo);
        return tips;
    }

    public ItemTipsBase LoadRoleDevTips(ItemInfo iteminfo)
    {
        ItemTipsBase tips = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemRoleDevTips", "ItemRoleDevTips", false), wndRoot).GetComponent<ItemRoleDevTips>();
        tips.ShowItemTips(iteminfo);
        return tips;
    }

    public ItemTipsBase LoadRoleTips(uint baseId)
    {
        ItemTipsBase tips = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemRoleTips", "ItemRoleTips", false), wndRoot).GetComponent<ItemRoleTips>();
        tips.ShowItemTips(baseId);
        return tips;
    }

    public ItemTipsBase LoadRolePieceTips(ItemInfo iteminfo)
    {
        ItemTipsBase tips = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemRolePieceTips", "ItemRolePieceTips", false), wndRoot).GetComponent<ItemRolePieceTips>();
        tips.ShowItemTips(iteminfo);
        return tips;
    }

    public ItemTipsBase LoadRolePieceTips(uint baseId)
    {
        ItemTipsBase tips = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemRolePieceTips", "ItemRolePieceTips", false), wndRoot).GetComponent<ItemRolePieceTips>();
        tips.ShowItemTips(baseId);
        return tips;
    }

    public ItemTipsBase LoadEnemyTips(ItemInfo iteminfo)
    {
        ItemTipsBase tips = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemEnemyTips", "ItemEnemyTips", false), wndRoot).GetComponent<ItemEnemyTips>();
        tips.ShowItemTips(iteminfo);
        return tips;
    }

    public ItemTipsBase LoadEnemyTips(uint baseId)
    {
        ItemTipsBase tips = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemEnemyTips", "ItemEnemyTips", false), wndRoot).GetComponent<ItemEnemyTips>();
        tips.ShowItemTips(baseId);
        return tips;
    }

    public ItemTipsBase LoadSellTips(ItemInfo iteminfo)
    {
        ItemTipsBase tips = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemSellTips", "ItemSellTips", false), wndRoot).GetComponent<ItemSellTips>();
        tips.ShowItemTips(iteminfo);
        return tips;
    }

    /// <summary>
    /// Shows the item by id first, then applies the shop entry, the show flag and the quantity cap,
    /// which is 100 by default. The concrete ItemBuyTips type is kept so that SetSellItem can be
    /// called before the object is returned as ItemTipsBase.
    /// </summary>
    public ItemTipsBase LoadBuyTips(uint id, SellItem item, bool show, int max = 100)
    {
        ItemBuyTips itemBuyTips = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemBuyTips", "ItemBuyTips", false), wndRoot).GetComponent<ItemBuyTips>();
        itemBuyTips.ShowItemTips(id);
        itemBuyTips.SetSellItem(item, show, max);
        return itemBuyTips;
    }

    /// <summary>
    /// From this loader on, the methods return void, so callers get no handle to the created tip.
    /// Removing it depends on ClearTips or on the tip's own code.
    /// </summary>
    public void LoadShowInfoTips(string title, string content)
    {
        ItemShowInfoTips component = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemShowInfoTips", "ItemShowInfoTips", false), wndRoot).GetComponent<ItemShowInfoTips>();
        component.SetData(title, content);
    }

    public void LoadItemShowIlluStraTips(uint type, uint id, ItemRoleDevTips item = null)
    {
        ItemShowIllustraTips itemShowIllustraTips = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemShowIllustraTips", "ItemShowIllustraTips", false), wndRoot).GetComponent<ItemShowIllustraTips>();
        itemShowIllustraTips.SetData(type, id);
    }

    /// <summary>
    /// The asset is named ItemZhenXingTips while the component class is ItemZhengxingTips. The qua
    /// value defaults to 1 and goes straight to SetData.
    /// </summary>
    public void LoadItemZhenXingTips(uint id, int qua = 1)
    {
        ItemZhengxingTips component = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemZhenXingTips", "ItemZhenXingTips", false), wndRoot).GetComponent<ItemZhengxingTips>();
        component.SetData(id, qua);
    }

    public void LoadItemSkillTips(uint id, uint level, uint exp)
    {
        ItemSkillTips component = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemSkillTips", "ItemSkillTips", false), wndRoot).GetComponent<ItemSkillTips>();
        component.SetData(id, level, exp);
    }

    public void LoadItemJunXianTips(uint id)
    {
        ItemJunXianTips component = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemJunXianTips", "ItemJunXianTips", false), wndRoot).GetComponent<ItemJunXianTips>();
        component.SetData(id);
    }

    /// <summary>
    /// The drop list is passed straight to SetData as a reference; no copy is made here.
    /// </summary>
    public void LoadGetItemTips(List<DropItem> list)
    {
        GetItemTips component = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/GetItemTips", "GetItemTips", false), wndRoot).GetComponent<GetItemTips>();
        component.SetData(list);
    }

    /// <summary>
    /// The whole id array goes to one ItemFormulaDevTips instance, so one call produces one tip for
    /// any number of ids.
    /// </summary>
    public void LoadGetFormulaTips(uint[] id)
    {
        ItemFormulaDevTips component = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/ItemFormulaDevTips", "ItemFormulaDevTips", false), wndRoot).GetComponent<ItemFormulaDevTips>();
        component.SetData(id);
    }

    public void LoadGetRoleTips(uint id)
    {
        GetRoleTips component = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/GetRoleTips", "GetRoleTips", false), wndRoot).GetComponent<GetRoleTips>();
        component.SetData(id);
    }

    public void LoadGetSpiritTips(uint id)
    {
        GetSpiritTips component = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/GetSpiritTips", "GetSpiritTips", false), wndRoot).GetComponent<GetSpiritTips>();
        component.SetData(id);
    }

    public void LoadGetThingsTips(ThingsType type, string things)
    {
        GetThingsTips component = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/GetThingsTips", "GetThingsTips", false), wndRoot).GetComponent<GetThingsTips>();
        component.SetData(type, things);
    }

    public void LoadDialogTips(uint npc)
    {
        DialogTips component = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/DialogTips", "DialogTips", false), wndRoot).GetComponent<DialogTips>();
        component.SetData(npc);
    }

    public void LoadAchievementTips(uint id)
    {
        // The asset is named GetAchievementTips, but the component fetched is AchievementTips.
        // Renaming either one means updating both strings and the type here.
        AchievementTips component = Util.AddCloneToTarget(ResourceManager.GetInstance().LoadAsset("assetbundle/ui/GetAchievementTips", "GetAchievementTips", false), wndRoot).GetComponent<AchievementTips>();
        component.SetData(id);
    }
}
