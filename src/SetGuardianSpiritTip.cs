/*
 * Shows the guardian spirit slot for a host item. SetData looks up the spirit bound to the host's
 * id and fills the panel either with the spirit's name, icon and bonuses or with an empty slot.
 * The unload and change buttons, and the click on the empty slot, are offered only when the
 * currently shown window is not IllustratedUI. Unloading re-runs SetData and then refreshes the
 * owning ItemRoleDevTips. Changing or filling the slot hands a shared HostAndSpirit record to the
 * SelectSpiritUI window.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SetGuardianSpiritTip : MonoBehaviour
{
    public Text HostName;
    public Text SpiritName;
    public GameObject SpiritItem;
    public GameObject TipObj;
    public Button UnloadBtn;
    public Button ChangeBtn;
    public List<Text> AttrList = new List<Text>();

    private ItemInfo hostInfo;
    private ItemInfo _spiritInfo;
    private ItemUI _spiritIcon;
    private ItemRoleDevTips m_itemRoleTips;
    /// <summary>
    /// One instance is reused for every selection request, so each open overwrites its four fields
    /// instead of building a new record.
    /// </summary>
    private HostAndSpirit hostAndSpirit = new HostAndSpirit();

    public void SetData(ItemInfo info, ItemRoleDevTips itemRoleTips)
    {
        hostInfo = info;
        m_itemRoleTips = itemRoleTips;

        // The spirit is found through the host's Id, and a null result selects the empty-slot
        // layout below.
        _spiritInfo = ISingleton<ItemDataMgr>.Instance().GetSpirItemInfoByHostID(info.Id);
        UIEventListener.Get(gameObject).onClick = null;
        HostName.text = Util.SetTextColor(DicDataManager.GetInstance().dic_Item[info.Id].Name, Quality.Quality_Green) + "   的守护灵";
        // The icon is the ItemUI on SpiritItem's first child, and it is hidden when the slot is
        // empty.
        _spiritIcon = SpiritItem.transform.GetChild(0).GetComponent<ItemUI>();

        if (_spiritInfo != null)
        {
            Init_HaveSpirit();
        }
        else
        {
            Init_NullSpirit();
        }
    }

    private void Init_HaveSpirit()
    {
        int rare = DicDataManager.GetInstance().dic_Enemy[_spiritInfo.Id].Rare;
        string name = DicDataManager.GetInstance().dic_Enemy[_spiritInfo.Id].Name;

        SpiritName.gameObject.SetActive(true);
        SpiritName.text = Util.SetTextColor(name, (Quality) rare);
        UIEventListener.Get(SpiritItem).onClick = null;
        _spiritIcon.gameObject.SetActive(true);
        _spiritIcon.SetData(_spiritInfo);
        for (int i = 0; i < AttrList.Count; i++)
        {
            // Label i shows the development attribute with id i + 2101, so the first label reads
            // 2101 and the second reads 2102.
            AttrList[i].text = Util.SetTextColor("+" + _spiritInfo.GetDevAttrValueByID((uint) (i + 2101)), Quality.Quality_Green);
        }

        TipObj.SetActive(false);
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.IllustratedUI)
        {
            UnloadBtn.gameObject.SetActive(false);
            ChangeBtn.gameObject.SetActive(false);
        }
        else
        {
            UnloadBtn.gameObject.SetActive(true);
            ChangeBtn.gameObject.SetActive(true);
            // Listeners are cleared before adding because SetData runs again after an unload, and
            // without this each refresh would stack another handler.
            UnloadBtn.onClick.RemoveAllListeners();
            ChangeBtn.onClick.RemoveAllListeners();
            UnloadBtn.onClick.AddListener(UnLoadSpiritItem);
            ChangeBtn.onClick.AddListener(OnClickChange);
        }
    }

    private void Init_NullSpirit()
    {
        SpiritName.gameObject.SetActive(false);
        _spiritIcon.gameObject.SetActive(false);
        var image = SpiritItem.GetComponent<Image>();
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.IllustratedUI)
        {
            UIEventListener.Get(SpiritItem).onClick = null;
            image.sprite = ResourceManager.LoadSprite("icon_weizhi");
            TipObj.SetActive(false);
        }
        else
        {
            image.sprite = ResourceManager.LoadSprite("icon_jiazhuangbei");
            // Only outside the IllustratedUI window does clicking the empty slot open the
            // selection window.
            UIEventListener.Get(SpiritItem).onClick = OnClickShowSelectWin;
            TipObj.SetActive(true);
        }
        for (int i = 0; i < AttrList.Count; i++)
        {
            AttrList[i].text = Util.SetTextColor("+0", Quality.Quality_Green);
        }

        UnloadBtn.gameObject.SetActive(false);
        ChangeBtn.gameObject.SetActive(false);
    }

    public void OnClickCloseWin()
    {
        gameObject.SetActive(false);
    }

    public void UnLoadSpiritItem()
    {
        if (_spiritInfo != null)
        {
            ISingleton<ItemDataMgr>.Instance().UnLoadSpiritItem(_spiritInfo, null);
            // Re-running SetData queries the spirit again, so the panel switches to the empty
            // layout if the manager no longer reports one.
            SetData(hostInfo, m_itemRoleTips);
            m_itemRoleTips.ShowItemTips(hostInfo);
        }
    }

    public void OnClickChange()
    {
        OnClickShowSelectWin(gameObject);
    }

    public void OnClickShowSelectWin(GameObject obj)
    {
        hostAndSpirit.HostInfo = hostInfo;
        // This is null when the request comes from the empty slot.
        hostAndSpirit.SpiritInfo = _spiritInfo;
        hostAndSpirit.SetGuardianSpiritTip = this;
        hostAndSpirit.ItemRoleTips = m_itemRoleTips;
        UIManager.Instance.ShowWindow(WindowID.SelectSpiritUI, true);
        UIManager.Instance.SendMsg(WindowID.SelectSpiritUI,WindowMsgID.ArmyShowSelectUI, hostAndSpirit);
       
    }
}
