/*
 * Tracks JunXian progress and shows it in the OfficialUI window. JunXianMgr adds to TotalBody when
 * a city is unlocked. It then compares that total and the Role item count with every dic_JunXian
 * entry, adds each entry whose NeedBody and NeedHero are both met to UnlockList, and saves itself
 * through GameDataConfig. Choosing a JunXian stores its id, saves, and messages OfficialUI.
 * OfficialUI then rebuilds its summary texts and the OfficialDetail grid, which has one
 * JunxianLevelUI row per Quality value and one JunxianItem per id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class JunXianMgr : ISingleton<JunXianMgr>
{
    //正在使用的军衔 
    public uint UseJunXian;
    /// <summary>
    /// Grows only through AddBody; each dic_JunXian entry's NeedBody is compared against it.
    /// </summary>
    public int TotalBody;
    //已经解锁的军衔
    public List<uint> UnlockList = new List<uint>();

    /// <summary>
    /// The map's body count is added first, so the JunXian unlock check and save inside AddBody run
    /// before the FuBen entries for id and id - 1 are unlocked.
    /// </summary>
    public void UnLockChengChi(uint id)
    {
        //解锁军衔
        JunXianMgr.Instance().AddBody(Util.GetMapBodyByID(id));
        //解锁副本
        ISingleton<FuBenMgr>.Instance().UnLockFuben(id);
        ISingleton<FuBenMgr>.Instance().UnLockFuben(id - 1);
    }
    /// <summary>
    /// 获取正在使用的军衔数据
    /// </summary>
    /// <returns></returns>
    public garravex.Junxian GetUseJunXianData()
    {
        // Zero means no JunXian is in use. Any other id is looked up directly, so an id missing
        // from dic_JunXian throws KeyNotFoundException.
        if (UseJunXian == 0) return null;
        return DicDataManager.GetInstance().dic_JunXian[UseJunXian];
    }

    public void AddBody(int body)
    {
        // After the tip, UnLockJunXian re-evaluates every entry against the new total, and that
        // call also writes the save data.
        TotalBody += body;
        //推送系统消息
        ISingleton<CommonTip>.Instance().ShowTipsById(102, Util.SetTextColor("【 增加人口  】", Util.GetQualityColor(6)) + "x" + body);
        UnLockJunXian();
    }
    /// <summary>
    /// 检查是否解锁军衔
    /// </summary>
    public void UnLockJunXian()
    {
        //检测武将, 发送军衔解锁消息
        int RoleNum = ISingleton<ItemDataMgr>.Instance().GetItemNumByType(ItemType.Role);
        // Example: with TotalBody 120 and 3 Role items, an entry with NeedBody 100 and NeedHero 2
        // is unlocked, while one with NeedBody 150 is not. Nothing here removes an id, so
        // UnlockList only grows.
        Dictionary<uint, garravex.Junxian> dic = DicDataManager.GetInstance().dic_JunXian;
        foreach (var item in dic)
        {
            if (TotalBody >= item.Value.NeedBody && RoleNum >= item.Value.NeedHero)
            {
                //解锁军衔
                UnLockID(item.Key);
            }
        }
        //存数据
        ISingleton<GameDataConfig>.Instance().WriteJunXianData(JunXianMgr.instance);
    }
    /// <summary>
    /// 解锁军衔
    /// </summary>
    /// <param name="id"></param>
    public void UnLockID(uint id)
    {
        // Keeps UnlockList free of duplicates, so each check can safely call this again for ids
        // that are already unlocked.
        if (!UnlockList.Contains(id))
        {
            UnlockList.Add(id);
        }
    }
    /// <summary>
    /// 判断军衔是否已解锁
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool IsUnLock(uint id)
    {
        if (UnlockList.Contains(id))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 是否正在使用
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool IsUseIng(uint id)
    {
        return id == UseJunXian;
    }
    /// <summary>
    /// 所有的军衔至少解锁一个品阶
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public bool IsUnLockByLevel(int level)
    {
        // Returns true as soon as one unlocked entry has Quality at or below level. With qualities
        // {3, 5} unlocked, level 4 returns true and level 2 returns false. An empty UnlockList
        // returns false.
        garravex.Junxian junxian = null;
        foreach (var item in UnlockList)
        {
            junxian = DicDataManager.GetInstance().dic_JunXian[item];
            if (junxian.Quality <= level)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 更新数据
    /// </summary>
    /// <param name="data"></param>
    public void SetJunXianData(JunXianMgr data)
    {
        // Replaces the shared instance field with the loaded object instead of copying its values
        // into this one.
        JunXianMgr.instance = data;
    }
    /// <summary>
    /// 根据等级获取军衔信息
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public List<uint> GetJunXianListByLevel(int level)
    {
        // Returns the ids whose Quality equals level, in the dictionary's enumeration order; an
        // unmatched level gives an empty list.
        List<uint> temp = new List<uint>();
        Dictionary<uint, garravex.Junxian> dic = DicDataManager.GetInstance().dic_JunXian;
        foreach (var item in dic)
        {
            if (item.Value.Quality == level)
            {
                temp.Add(item.Key);
            }
        }
        return temp;
    }
    /// <summary>
    /// 根据ID使用军衔
    /// </summary>
    /// <param name="id"></param>
    public void UseJunxianByID(uint id)
    {
        // The id is stored before the message below, so the OfficialUI refresh it triggers reads
        // the new value. Saving and the army data update follow.
        UseJunXian = id;
        ISingleton<CommonTip>.Instance().ShowTip("军衔切换成功", TipType.PopTip);
        UIManager.Instance.SendMsg(WindowID.OfficialUI, WindowMsgID.OfficiaUseJunXian, null);
        ISingleton<GameDataConfig>.Instance().WriteJunXianData(JunXianMgr.instance);
        ArmyDataMgr.Instance().UpDateArmyData();
    }
    /// <summary>
    /// 根据ID获取军衔名称
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string GetJunXianNameByID(uint id)
    {
        // Direct lookup: an id that is not in dic_JunXian throws KeyNotFoundException.
        return DicDataManager.GetInstance().dic_JunXian[id].Name;
    }
    /// <summary>
    /// 获取已解锁的最高军衔品阶
    /// </summary>
    /// <returns></returns>
    public int GetUnLockMaxJunxianQuality()
    {
        // Collects distinct Quality values, sorts them ascending and returns the first, which is
        // the smallest number. Unlocked qualities {4, 2, 4} become {2, 4} and give 2. An empty
        // UnlockList makes temp[0] throw ArgumentOutOfRangeException.
        List<int> temp = new List<int>();
        int tempLevel = 0;
        foreach (var item in UnlockList)
        {
            tempLevel = DicDataManager.GetInstance().dic_JunXian[item].Quality;
            if (!temp.Contains(tempLevel))
            {
                temp.Add(tempLevel);
            }
        }
        temp.Sort();
        return temp[0];
    }
}
/// <summary>
/// One cell for a single JunXian id, showing its icon, name and a state sprite. A click and a
/// Toggle turning on both open the tips for the stored id.
/// </summary>
public class JunxianItem : MonoBehaviour
{
    public Image Icon;
    public Image StateType;
    public Text Name;
    private uint mID;

    public void SetData(uint id)
    {
        // mID is kept for the click and toggle callbacks, which receive no id of their own.
        mID = id;
        garravex.Junxian junxian = DicDataManager.GetInstance().dic_JunXian[id];
        Icon.sprite = ResourceManager.LoadSprite(junxian.Icon);
        Name.text = junxian.Name;
        // Three states: unlocked and in use gets guanfulan03; unlocked only gets guanfulan01 with
        // a white name; locked gets guanfulan02 with a gray name.
        if (JunXianMgr.Instance().IsUnLock(id))
        {
            if (JunXianMgr.Instance().IsUseIng(id))
            {
                StateType.sprite = ResourceManager.LoadSprite("guanfulan03");
            }
            else
            {
                StateType.sprite = ResourceManager.LoadSprite("guanfulan01");
            }
            Name.color = Color.white;
        }
        else
        {
            StateType.sprite = ResourceManager.LoadSprite("guanfulan02");
            Name.color = Color.gray;
        }
        // The handler is assigned rather than added, so calling SetData again on the same cell
        // does not stack click callbacks.
        UIEventListener.Get(gameObject).onClick = OnClickJunXianItemCallBack;
    }

    /// <summary>
    /// 选中时显示军衔提示
    /// </summary>
    public void OnValueChanged()
    {
        // Only the toggle turning on opens tips; turning it off does nothing.
        if (GetComponent<Toggle>().isOn)
        {
            TipsManager.GetInstance().LoadItemJunXianTips(mID);
        }
    }

    public void OnClickJunXianItemCallBack(GameObject obj)
    {
        TipsManager.GetInstance().LoadItemJunXianTips(mID);
    }
}
public class JunxianLevelUI : MonoBehaviour
{
    public Text LevelText;
    public JunxianItem[] ItemList;

    public void SetData(int level)
    {
        List<uint> tempList = JunXianMgr.Instance().GetJunXianListByLevel(level);
        // Level 0 is labelled 元首; other levels use Util.GetDec(level) followed by 品.
        if (level == 0)
        {
            LevelText.text = "元首";
        }
        else
        {
            LevelText.text = Util.GetDec(level) + "品";
        }
        // Example: with 5 cells and 3 ids at this level, cells 0–2 get ids and cells 3 and 4 are
        // hidden.
        for (int i = 0; i < ItemList.Length; i++)
        {
            if (i < tempList.Count)
            {
                ItemList[i].SetData(tempList[i]);
            }
            else
            {
                ItemList[i].gameObject.SetActive(false);
            }
        }
    }
}
public class OfficialDetail : MonoBehaviour
{
    public JunxianLevelUI[] LevelList;

    public void Init()
    {
        // The row index is passed as the level, so LevelList[0] shows Quality 0 and the number of
        // rows decides which levels appear.
        for (int i = 0; i < LevelList.Length; i++)
        {
            LevelList[i].SetData(i);
        }
    }

    public void OnCloseDetail()
    {
        gameObject.SetActive(false);
    }
}
public class OfficialUI : UIWndBase
{
    public OfficialDetail Detail;

    public Text ChengchiZhuBenName;//成池主本
    public Text BodyNum;//当前人口
    public Text AllBodyNum;//总人口
    public Text RoleNum;//当前武将
    public Text JunXian;//军衔
    public Text ChengChiName;//当前成池

    public override void InitUIData()
    {
        base.InitUIData();
        Init();
    }

    public void Start()
    {
        YinDaoMgr.Instance().CheckYindao52();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        switch (msgId)
        {
            // Sent by UseJunxianByID. Both the summary and the detail grid are rebuilt, so the
            // JunXian name and the in-use sprites update.
            case WindowMsgID.OfficiaUseJunXian:
                Init();
                Detail.Init();
                break;
            // The guide message takes the same path as pressing the button.
            case WindowMsgID.YinDaoRuzhuChengchi:
                OnClickRuzhu();
                break;
        }
    }
    /// <summary>
    /// 显示详情
    /// </summary>
    public void OnClickShowDetail()
    {
        Detail.gameObject.SetActive(true);
        Detail.Init();
    }

    /// <summary>
    /// 入驻此城池
    /// </summary>
    public void OnClickRuzhu()
    {
        ISingleton<CommonTip>.Instance().ShowTip("入驻此城池", TipType.PopTip);
        // MainCityUI handles the birth-point change; this window only re-reads Util.GetBornId
        // afterwards to refresh the city name.
        UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.SetPlayerBorn, null);
        ChengChiName.text = Util.GetMapNameByID(Util.GetBornId()); ;
    }

    private void Init()
    {
        // adr comes from Util. The ZhuBen text names the map at adr - 1, while BodyNum shows the
        // body count of adr itself.
        uint adr = Util.GetNewIdByStateCountyLevel();
        ChengchiZhuBenName.text = LanguageMgr.Instance.GetText("Officai_ZhuBen_Body", Util.GetMapNameByID(adr - 1));
        ChengChiName.text = Util.GetMapNameByID(Util.GetBornId());
        BodyNum.text = Util.GetMapBodyByID(adr).ToString();
        AllBodyNum.text = JunXianMgr.Instance().TotalBody.ToString();
        JunXian.text = JunXianMgr.Instance().GetJunXianNameByID(JunXianMgr.Instance().UseJunXian);
        RoleNum.text = ISingleton<ItemDataMgr>.Instance().GetItemNumByType(ItemType.Role).ToString();
    }

}
