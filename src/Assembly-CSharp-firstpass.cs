/*
 * Runs a set of game screens that work through the same singleton managers. ThingsUI receives a
 * category through EnterThingsUI and picks a matching Thing at random, weighted by Trigger. Its
 * two buttons pass the Yes or No outcome to TipsManager, and the resulting GetThingsTips sends the
 * change to ThingsGet or ThinsLost, which apply it and show it. TrainUI fills its TrainItem slots
 * with IDs from TrainMgr, adds up their production, and credits soul for elapsed 300-second ticks
 * through TrainMgr, which saves after each change. TreasureInfoUI shows a treasure map's team and
 * success rate, switching its buttons and countdown by map state; TaskScroll binds task rows.
 */
using System;
using System.Collections.Generic;
using CommonMethod;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
/// <summary>
/// Binds each recycled row to a TaskData; both fields are overwritten per row, so they only hold
/// the row most recently set.
/// </summary>
public class TaskScroll : CommonComponent.UILoopScroll
{
	private TaskData mTaskData;
	private TaskBagItem tgItem;
	protected override void SetItem(GameObject gobj, object data)
	{
		this.mTaskData = (TaskData)data;
		this.tgItem = gobj.GetComponent<TaskBagItem>();
		this.tgItem.SetTaskData(this.mTaskData);
		this.tgItem.SetData(this.mTaskData.id, this.mTaskData.from_Fb, TaskType.RewardTask);
	}
}
public class GetThingsTips : MonoBehaviour
{
	public RectTransform Bg;
	public ThingsGet GetPanel;
	public ThinsLost LostPanel;
	public void Start()
	{
		// Clicking anywhere on the tip's own object closes and destroys it.
		UIEventListener.Get(base.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnCloseSelfCallBack);
	}
	public void SetData(ThingsType type, string things)
	{
		// Resets the background to its default 650x180 size on every call.
		this.Bg.sizeDelta = new Vector2(650f, 180f);
		// EnterBattle shows no panel: the tip closes at once, things is parsed as a uint for the
		// enemy list, and the common battle UI opens.
		if (type == ThingsType.EnterBattle)
		{
			this.OnCloseSelfCallBack(null);
			ISingleton<EnemyDataMgr>.Instance().SetEnemyListByThings(uint.Parse(things));
			ISingleton<BattleManager>.Instance().EnterBattleUI(BattleType.Common);
		}
		else if (type < ThingsType.LostItem)
		{
			((Component)this.GetPanel).gameObject.SetActive(true);
			((Component)this.LostPanel).gameObject.SetActive(false);
			// Reached for types ordered below LostItem in ThingsType, so this split depends on the
			// enum's ordering; LostItem and later types go to the lost panel.
			this.GetPanel.SetData(type, things);
		}
		else
		{
			((Component)this.GetPanel).gameObject.SetActive(false);
			((Component)this.LostPanel).gameObject.SetActive(true);
			this.LostPanel.SetData(type, things);
		}
	}
	public void OnCloseSelfCallBack(UnityEngine.GameObject obj)
	{
		base.gameObject.SetActive(false);
		// Deactivating first hides the tip at once, because Unity's Destroy only takes effect at
		// the end of the frame.
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
public class ThingsGet : MonoBehaviour
{
	public RectTransform Bg;
	public GameObject BackBgPanel;
	public ShowMoneyUI ShowMoney;
	public Text GetText;
	private float fThing;
	public GameObject ItemPanel;
	public ItemUI GetItem;
	public void SetData(ThingsType type, string things)
	{
		// Returns every part to the text-only layout so each branch below only changes what it
		// needs.
		this.BackBgPanel.SetActive(true);
		((Component)this.GetText).gameObject.SetActive(true);
		((Component)this.ShowMoney).gameObject.SetActive(false);
		this.ItemPanel.SetActive(false);
		this.Bg.sizeDelta = new Vector2(650f, 180f);
		if (type == ThingsType.GetHp)
		{
			// things is a fraction: "0.2" adds 0.2 to every army's Hp and the text shows 0.2 × 100
			// = 20 followed by %.
			this.fThing = float.Parse(things);
			ArmyDataMgr.Instance().AddAllHp(this.fThing);
			this.GetText.text = "全军兵力 " + this.fThing * 100f + "%";
		}
		else if (type == ThingsType.GetMp)
		{
			this.fThing = float.Parse(things);
			ArmyDataMgr.Instance().AddAllMp(this.fThing);
			this.GetText.text = "全军法力 " + this.fThing * 100f + "%";
		}
		else if (type == ThingsType.GetItem)
		{
			// things holds an item key and a count separated by AppConst.GameFenHao; array[0]
			// indexes dic_Item and array[1] is the amount.
			string[] array = things.Split(new char[]
			{
				AppConst.GameFenHao
			});
			garravex.Item item = DicDataManager.GetInstance().dic_Item[uint.Parse(array[0])];
			// Items of Type 0 are treated as currency: SubType is cast to MoneyType and the amount
			// is added as money. Any other item is granted through GMGetItem and shown as an icon
			// with its count.
			if (item.Type == 0u)
			{
				((Component)this.GetText).gameObject.SetActive(false);
				((Component)this.ShowMoney).gameObject.SetActive(true);
				MoneyType type2 = (MoneyType)item.SubType;
				this.ShowMoney.SetData(ShowType.Middle, int.Parse(array[1]), type2);
				ISingleton<GameDataMgr>.Instance().AddMoneyByType(type2, int.Parse(array[1]), null, false);
			}
			else
			{
				this.BackBgPanel.SetActive(false);
				this.ItemPanel.SetActive(true);
				this.GetItem.SetData(item.ID);
				this.GetItem.SetCount(int.Parse(array[1]), 1);
				ISingleton<ItemDataMgr>.Instance().GMGetItem(item.ID, int.Parse(array[1]), true);
				// The item layout needs a taller background (250 instead of 180) and moves
				// ItemPanel down to y = -170.
				this.Bg.sizeDelta = new Vector2(650f, 250f);
				this.ItemPanel.transform.localPosition = new Vector3(0f, -170f, 0f);
			}
		}
		else if (type == ThingsType.GetStrategy)
		{
			this.fThing = float.Parse(things);
			// The parsed value is truncated for AddStrategy, so "3.7" adds 3 while the text still
			// shows 3.7.
			ISingleton<GameDataMgr>.Instance().AddStrategy((int)this.fThing);
			this.GetText.text = "策略 " + this.fThing;
		}
	}
}
public class ThingsUI : UIWndBase
{
	public Text ThingName;
	public Text Dec1;
	public Text Dec2;
	/// <summary>
	/// Holds the category passed in with EnterThingsUI; Init may replace it.
	/// </summary>
	private uint type;
	private garravex.Thing mThing;
	public override void InitUIData()
	{
		base.InitUIData();
	}
	public void Init()
	{
		// Random.Range with int bounds excludes the upper bound, so this returns 0 or 1, giving an
		// even chance of keeping the requested type or switching to 12.
		this.type = (UnityEngine.Random.Range(0, 2) == 0) ? this.type : 12u;
		Dictionary<uint, garravex.Thing> dic_Things = DicDataManager.GetInstance().dic_Things;
		List<int> list = new List<int>();
		List<int> list2 = new List<int>();
		// Builds parallel lists of matching keys and their Trigger weights; RandomDiffProb picks a
		// key from them, which is cast back to uint to look up the Thing.
		foreach (KeyValuePair<uint, garravex.Thing> current in dic_Things)
		{
			if (this.type == current.Value.Type)
			{
				list2.Add((int)current.Key);
				list.Add(current.Value.Trigger);
			}
		}
		this.mThing = DicDataManager.GetInstance().dic_Things[(uint)Util.RandomDiffProb(list2, list)];
		this.ThingName.text = this.mThing.Name;
		this.Dec1.text = this.mThing.Des1;
		this.Dec2.text = this.mThing.Des2;
		// The task check and the trigger counter run once for each Thing shown.
		ISingleton<TaskMgr>.Instance().ThingsTaskCheck((int)Util.GetCurFubenID(MapBulidType.ChengChi));
		ISingleton<EnemyDataMgr>.Instance().AddTriggerThingsCount();
	}
	public override void OnMsg(WindowMsgID msgId, object param)
	{
		base.OnMsg(msgId, param);
		if (msgId == WindowMsgID.EnterThingsUI)
		{
			// param must be a boxed uint; unboxing a boxed int here throws InvalidCastException.
			this.type = (uint)param;
			this.Init();
		}
	}
	public void OnClickCancelButton()
	{
		this.Close();
		// Closes first, then loads the tip for the No outcome; No is cast to ThingsType and NoNum
		// is the things string.
		TipsManager.GetInstance().LoadGetThingsTips((ThingsType)this.mThing.No, this.mThing.NoNum);
	}
	public void OnClickSureButton()
	{
		this.Close();
		TipsManager.GetInstance().LoadGetThingsTips((ThingsType)this.mThing.Yes, this.mThing.YesNum);
	}
}
public class ThinsLost : MonoBehaviour
{
	public ShowMoneyUI ShowMoney;
	public Text LostText;
	private float fThing;
	public void SetData(ThingsType type, string things)
	{
		((Component)this.LostText).gameObject.SetActive(true);
		((Component)this.ShowMoney).gameObject.SetActive(false);
		if (type == ThingsType.LostHp)
		{
			// Negating the parsed value lets the same Add methods subtract: "0.1" removes 0.1 and
			// the text shows -10%.
			this.fThing = -float.Parse(things);
			ArmyDataMgr.Instance().AddAllHp(this.fThing);
			this.LostText.text = "全军兵力 " + this.fThing * 100f + "%";
		}
		else if (type == ThingsType.LostMp)
		{
			this.fThing = -float.Parse(things);
			ArmyDataMgr.Instance().AddAllMp(this.fThing);
			this.LostText.text = "全军法力 " + this.fThing * 100f + "%";
		}
		else if (type == ThingsType.LostItem)
		{
			((Component)this.LostText).gameObject.SetActive(false);
			((Component)this.ShowMoney).gameObject.SetActive(true);
			// Uses the same key-and-count format as ThingsGet; the entry's SubType is read as the
			// MoneyType, and the amount is negated before AddMoneyByType.
			string[] array = things.Split(new char[]
			{
				AppConst.GameFenHao
			});
			MoneyType type2 = (MoneyType)DicDataManager.GetInstance().dic_Item[uint.Parse(array[0])].SubType;
			this.ShowMoney.SetData(ShowType.Middle, int.Parse(array[1]), type2);
			ISingleton<GameDataMgr>.Instance().AddMoneyByType(type2, -int.Parse(array[1]), null, false);
		}
		else if (type == ThingsType.LostStrategy)
		{
			this.fThing = -float.Parse(things);
			// The int cast truncates toward zero, so "2.5" becomes -2.5 in the text but removes 2.
			ISingleton<GameDataMgr>.Instance().AddStrategy((int)this.fThing);
			this.LostText.text = "策略 " + this.fThing;
		}
	}
}
public class TrainItem : MonoBehaviour
{
	public Text Name;
	public Text Dec1;
	public Text Dec2;
	public ItemUI item;
	public Image Bg;
	/// <summary>
	/// Slot index within the XunLian HouQin prop; it is also sent as pos_y when choosing a role.
	/// </summary>
	private int pos;
	/// <summary>
	/// wuli is the slot role's value for attribute 2102 and counts as this slot's production per
	/// tick; max is wuli × 100, so 35 gives 3500.
	/// </summary>
	private int wuli;
	private int max;
	private bool IsHaveRole;
	public void SetData(uint id, int index)
	{
		this.pos = index;
		garravex.Train train = DicDataManager.GetInstance().dic_Train[id];
		this.Name.text = train.Name;
		this.wuli = 0;
		this.max = 0;
		this.IsHaveRole = false;
		// A locked train hides Bg, the item and Dec2, and leaves production and max at zero.
		if (ISingleton<TrainMgr>.Instance().IsUnLock(id))
		{
			((Component)this.Bg).gameObject.SetActive(true);
			ItemInfo itemInfoByPart = HouQinDataMgr.Instance().GetHouQinProp(HouQinType.XunLian).GetItemInfoByPart(this.pos);
			if (itemInfoByPart != null)
			{
				this.IsHaveRole = true;
				this.wuli = itemInfoByPart.GetDevAttrValueByID(2102u);
				this.max = this.wuli * 100;
				this.item.SetData(itemInfoByPart);
			}
			((Component)this.item).gameObject.SetActive(itemInfoByPart != null);
			this.Dec1.text = LanguageMgr.Instance.GetText("Rrain_get", new object[]
			{
				this.wuli
			});
			this.Dec2.text = LanguageMgr.Instance.GetText("Rrain_get_max", new object[]
			{
				this.max
			});
			((Component)this.Dec1).gameObject.SetActive(true);
			((Component)this.Dec2).gameObject.SetActive(true);
		}
		else
		{
			((Component)this.Bg).gameObject.SetActive(false);
			((Component)this.item).gameObject.SetActive(false);
			((Component)this.Dec2).gameObject.SetActive(false);
			((Component)this.Dec1).gameObject.SetActive(true);
			this.Dec1.text = "未解锁";
		}
		// The listener is attached even when locked, but Bg is inactive then and receives no
		// clicks.
		UIEventListener.Get(((Component)this.Bg).gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickSwapRole);
	}
	public void OnClickSwapRole(GameObject obj)
	{
		UIManager.Instance.ShowWindow(WindowID.SelectRoleUI, true);
		SelectEquip selectEquip = new SelectEquip();
		selectEquip.pType = PackageType.PackageType_HouQin;
		// pos_x is 1 for train slots and 2 for TreasureInfoArmyItem slots, which tells the two
		// slot groups apart in the request.
		selectEquip.pos_x = 1;
		selectEquip.pos_y = this.pos;
		UIManager.Instance.SendMsg(WindowID.SelectRoleUI, WindowMsgID.ArmyShowSelectUI, selectEquip);
	}
	public int GetProduction()
	{
		return this.wuli;
	}
	public int GetMaxProduction()
	{
		return this.max;
	}
	/// <summary>
	/// Returns 1 for a filled slot, so TrainUI can count its roles by adding these values.
	/// </summary>
	public int GetTrainValue()
	{
		if (this.IsHaveRole)
		{
			return 1;
		}
		return 0;
	}
}
public class TrainMgr : ISingleton<TrainMgr>
{
	/// <summary>
	/// Unlocked train IDs in the id × 1000 + 120 form; this field, TrainGetSoul and LastUpdateTime
	/// make up the state passed to WriteTrainData.
	/// </summary>
	public List<uint> UnLoakTrainList = new List<uint>();
	/// <summary>
	/// InMap value of each train config, in dictionary enumeration order; a UI slot index maps to a
	/// train ID through this list.
	/// </summary>
	private List<uint> AllTrainList = new List<uint>();
	public int TrainGetSoul;
	public int LastUpdateTime;
	public void SetTrainData(TrainMgr data)
	{
		// Replaces the singleton with the loaded data and rebuilds AllTrainList on that instance
		// from config. A LastUpdateTime of 0 is moved to the game start time so that elapsed time
		// is counted from there.
		ISingleton<TrainMgr>.instance = data;
		this.LoadAllTrain(ISingleton<TrainMgr>.instance);
		if (ISingleton<TrainMgr>.instance.LastUpdateTime == 0)
		{
			ISingleton<TrainMgr>.instance.LastUpdateTime = ISingleton<GameDataMgr>.Instance().StartGameTime;
		}
	}
	public void SaveTrainDate()
	{
		ISingleton<GameDataConfig>.Instance().WriteTrainData(ISingleton<TrainMgr>.instance);
	}
	/// <summary>
	/// Linear search; duplicates are never added because UnLockTrain checks this first.
	/// </summary>
	public bool IsUnLock(uint id)
	{
		foreach (uint current in this.UnLoakTrainList)
		{
			if (current == id)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Saves only when the ID is new, so repeated unlocks cost nothing.
	/// </summary>
	private void UnLockTrain(uint id)
	{
		if (!this.IsUnLock(id))
		{
			this.UnLoakTrainList.Add(id);
			this.SaveTrainDate();
		}
	}
	private void LoadAllTrain(TrainMgr train)
	{
		train.AllTrainList.Clear();
		Dictionary<uint, garravex.Train> dic_Train = DicDataManager.GetInstance().dic_Train;
		foreach (KeyValuePair<uint, garravex.Train> current in dic_Train)
		{
			train.AllTrainList.Add(current.Value.InMap);
		}
	}
	/// <summary>
	/// Compares a map ID with each train's InMap; a match unlocks id × 1000 + 120, e.g. 7 becomes
	/// 7120.
	/// </summary>
	public void CheckHaveTrain(uint id)
	{
		foreach (uint current in this.AllTrainList)
		{
			if (current == id)
			{
				this.UnLockTrain(id * 1000u + 120u);
				break;
			}
		}
	}
	/// <summary>
	/// Throws ArgumentOutOfRangeException when index ≥ AllTrainList.Count, so the config needs at
	/// least as many trains as TrainUI has slots.
	/// </summary>
	public uint GetTrainIDByIndex(int index)
	{
		return this.AllTrainList[index] * 1000u + 120u;
	}
	/// <summary>
	/// Adds and caps at max: 80 + 30 with max 100 gives 100. It also stamps LastUpdateTime with the
	/// current time, so the next elapsed-time count starts from now.
	/// </summary>
	public void UpdateGetSoul(int num, int max)
	{
		this.TrainGetSoul += num;
		if (this.TrainGetSoul > max)
		{
			this.TrainGetSoul = max;
		}
		this.LastUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond();
		this.SaveTrainDate();
	}
	/// <summary>
	/// Moves the stored soul into Soul currency, clears it and saves.
	/// </summary>
	public void RestGetSoul()
	{
		ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Soul, this.TrainGetSoul, null, false);
		this.TrainGetSoul = 0;
		this.SaveTrainDate();
	}
}
public class TrainUI : HouQinUI
{
	public Text RoleNum;
	public Text Production;
	public Text MaxProductionPercnet;
	public TrainItem[] TrainList;
	private int mRoleNum;
	private int mMaxProduction;
	private int HaveSoul;
	public override void InitUIData()
	{
		this.Init();
		base.InitUIData();
	}
	private void Init()
	{
		// One production tick lasts 300 seconds; product is the sum of slot wuli values gained per
		// tick.
		this.durTime = 300u;
		this.mRoleNum = 0;
		this.product = 0f;
		this.mMaxProduction = 0;
		for (int i = 0; i < this.TrainList.Length; i++)
		{
			this.TrainList[i].SetData(ISingleton<TrainMgr>.Instance().GetTrainIDByIndex(i), i);
			this.mRoleNum += this.TrainList[i].GetTrainValue();
			this.product += (float)this.TrainList[i].GetProduction();
			this.mMaxProduction += this.TrainList[i].GetMaxProduction();
		}
		this.RoleNum.text = this.mRoleNum.ToString();
		this.Production.text = this.product.ToString();
		this.HaveSoul = ISingleton<TrainMgr>.Instance().TrainGetSoul;
		// Shows stored soul against capacity, e.g. "120/3500".
		this.MaxProductionPercnet.text = this.HaveSoul + "/" + this.mMaxProduction;
	}
	public override void OnMsg(WindowMsgID msgId, object param)
	{
		base.OnMsg(msgId, param);
		switch (msgId)
		{
		case WindowMsgID.UpdateItemUI:
		case WindowMsgID.ArmyUnEquipCallBack:
			this.Init();
			break;
		}
	}
	public override void InitHouQinAttrValue()
	{
		// Credits whole ticks since the last update: 700 s with product 50 gives 700 / 300 = 2
		// ticks, or 100 soul, leaving cuttime 100. UpdateGetSoul then resets LastUpdateTime to
		// now, so the leftover is kept only in cuttime.
		this.time = (uint)(TimeSynchMgr.GetInstance().GetCurSecond() - ISingleton<TrainMgr>.Instance().LastUpdateTime);
		this.cuttime = this.time % this.durTime;
		if (this.time / this.durTime > 0u)
		{
			// The uint tick count is multiplied by product as a float, then truncated to int.
			ISingleton<TrainMgr>.Instance().UpdateGetSoul((int)((float)(this.time / this.durTime) * this.product), this.mMaxProduction);
		}
	}
	public override void UpdateHouQinAttrValue()
	{
		// Adds one tick's production, still capped at mMaxProduction.
		ISingleton<TrainMgr>.Instance().UpdateGetSoul((int)this.product, this.mMaxProduction);
	}
	public override void UpdateHouQinUI()
	{
		this.HaveSoul = ISingleton<TrainMgr>.Instance().TrainGetSoul;
		this.MaxProductionPercnet.text = this.HaveSoul + "/" + this.mMaxProduction;
	}
	public void OnPickUpCallBack()
	{
		ISingleton<TrainMgr>.Instance().RestGetSoul();
		this.UpdateHouQinUI();
	}
}
public class TreasureInfoArmyItem : MonoBehaviour
{
	public Text Value;
	public ItemUI Item;
	[HideInInspector]
	public ItemInfo Info;
	/// <summary>
	/// Slot index within the JunJiChu HouQin prop, supplied by TreasureInfoUI as 5 × ArmyIndex + i.
	/// </summary>
	private int pos;
	public void SetData(int id, int cdtion2)
	{
		this.pos = id;
		this.Info = HouQinDataMgr.Instance().GetHouQinProp(HouQinType.JunJiChu).GetItemInfoByPart(id);
		if (this.Info != null)
		{
			this.Item.SetData(this.Info);
			((Component)this.Item).gameObject.SetActive(true);
			// Label for attribute cdtion2 followed by the role's value for it.
			this.Value.text = Util.InitCondition(cdtion2) + " " + this.Info.GetDevAttrValueByID((uint)cdtion2);
		}
		else
		{
			((Component)this.Item).gameObject.SetActive(false);
			this.Value.text = string.Empty;
		}
		// Assigning onClick replaces any earlier delegate, so repeated SetData calls do not stack
		// handlers.
		UIEventListener.Get(base.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickArmyItem);
	}
	private void OnClickArmyItem(GameObject go)
	{
		UIManager.Instance.ShowWindow(WindowID.SelectRoleUI, true);
		SelectEquip selectEquip = new SelectEquip();
		selectEquip.pType = PackageType.PackageType_HouQin;
		selectEquip.pos_x = 2;
		selectEquip.pos_y = this.pos;
		UIManager.Instance.SendMsg(WindowID.SelectRoleUI, WindowMsgID.ArmyShowSelectUI, selectEquip);
	}
}
public class TreasureInfoUI : CommonCountDown
{
	public Text TreasureName;
	public Text TreasureLevel;
	public Text TreasureRare;
	public Image IconQuality;
	public Text ValidTime;
	public Text Condition01;
	public Text Condition02;
	public Text SuccessRate;
	public Text TeamNum;
	/// <summary>
	/// Slots for one army; indexes start at 5 × ArmyIndex, matching the "/5" team count.
	/// </summary>
	public List<TreasureInfoArmyItem> Items;
	public Button LeftButton;
	public Button RightButton;
	public Text LeftBtnText;
	public Text RightBtnText;
	public Text TimeTip;
	private TreasureMapData treasureMapData;
	private int successRate;
	public override void InitUIData()
	{
		base.InitUIData();
	}
	public override void OnMsg(WindowMsgID msgId, object param)
	{
		base.OnMsg(msgId, param);
		switch (msgId)
		{
		case WindowMsgID.GetTreasureInfo:
			// Only this message supplies the map data; the update messages below re-run Init on
			// it, so this one must arrive first.
			this.treasureMapData = (TreasureMapData)param;
			this.Init();
			return;
		default:
			switch (msgId)
			{
			case WindowMsgID.UpdateTreasureInfoUI:
			case WindowMsgID.UpdateItemUI:
			case WindowMsgID.ArmyUnEquipCallBack:
				this.Init();
				return;
			default:
				return;
			}
		}
	}
	private void Init()
	{
		this.TreasureName.text = Util.SetTextColor(this.treasureMapData.TMap.Name, Util.GetQualityColor(this.treasureMapData.TMap.Rare));
		this.TreasureLevel.text = this.treasureMapData.TMap.Level + "级藏宝图";
		this.TreasureRare.text = "稀有度 " + Util.SetTextColor(this.treasureMapData.TMap.Rare, Util.GetQualityColor(this.treasureMapData.TMap.Rare));
		this.IconQuality.sprite = ResourceManager.LoadSprite(Util.GetQualityFrame(Util.GetQualityByStr(this.treasureMapData.TMap.Rare)));
		for (int i = 0; i < this.Items.Count; i++)
		{
			this.Items[i].SetData(5 * this.treasureMapData.ArmyIndex + i, this.treasureMapData.TMap.Ction2);
		}
		this.Condition01.text = "武将" + Util.InitCondition(this.treasureMapData.TMap.Ction1) + "总和建议  " + this.SetCdtTextColor(this.SumArmyLevel(), this.treasureMapData.TMap.C1Num);
		this.Condition02.text = "武将" + Util.InitCondition(this.treasureMapData.TMap.Ction2) + "总和建议  " + this.SetCdtTextColor(this.SumAttrValue(this.treasureMapData.TMap.Ction2), this.treasureMapData.TMap.C2Num);
		// The rate comes from the level sum and the Ction2 attribute sum compared with C1Num and
		// C2Num; it is kept for OnClickStartExplore.
		this.successRate = ISingleton<TreasureMapMgr>.Instance().SuccessRate(this.SumArmyLevel(), this.SumAttrValue(this.treasureMapData.TMap.Ction2), this.treasureMapData.TMap.C1Num, this.treasureMapData.TMap.C2Num);
		this.SuccessRate.text = "探险成功率                    " + Util.SetTextColor(this.successRate.ToString(), Quality.Quality_Green) + "%";
		this.TeamNum.text = "探险队成员                     " + Util.SetTextColor(this.SumArmyNum().ToString(), Quality.Quality_Green) + "/5";
		this.InitByState();
	}
	private void InitByState()
	{
		// InitByState runs again after every state change, so old listeners are removed to keep
		// handlers from stacking.
		this.LeftButton.onClick.RemoveAllListeners();
		this.RightButton.onClick.RemoveAllListeners();
		switch (this.treasureMapData.TMapState)
		{
		case TreasureMapState.NotStart:
			((Component)this.ValidTime).gameObject.SetActive(true);
			((Component)this.RightButton).gameObject.SetActive(true);
			// Counts down the map's validity from StartKeepTime; KeepTime is in hours, so 2 gives
			// 7200 s.
			this.startTime = (uint)this.treasureMapData.StartKeepTime;
			this.durTime = (uint)(this.treasureMapData.TMap.KeepTime * 3600);
			this.endTime = this.startTime + this.durTime;
			this.prefix = "藏宝图有效时间      ";
			this.suffix = string.Empty;
			this.color = "ffaf32";
			this.StartRun = true;
			this.showTime = this.ValidTime;
			// Empty slots get the "icon_jiawujiang" placeholder; the Exploring state uses
			// "icon_bg" instead.
			using (List<TreasureInfoArmyItem>.Enumerator enumerator = this.Items.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					TreasureInfoArmyItem current = enumerator.Current;
					if (current.Info == null)
					{
						((Component)current).GetComponent<UnityEngine.UI.Image>().sprite = ResourceManager.LoadSprite("icon_jiawujiang");
					}
				}
			}
			this.LeftButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnClickDelMap));
			this.RightButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnClickStartExplore));
			this.LeftBtnText.text = "删除";
			this.RightBtnText.text = "开始探险";
			this.TimeTip.text = "探险用时  " + CommonMethod.CommonMethod_Time.GetCountTimeForLeftTime(this.treasureMapData.TMap.ExploreTime * 3600, FormatType.hour_min_sec);
			break;
		case TreasureMapState.Exploring:
			((Component)this.ValidTime).gameObject.SetActive(false);
			((Component)this.RightButton).gameObject.SetActive(false);
			using (List<TreasureInfoArmyItem>.Enumerator enumerator = this.Items.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					TreasureInfoArmyItem current = enumerator.Current;
					// Removing slot clicks keeps the team fixed while exploring.
					UIEventListener.Get(((Component)current).gameObject).onClick = null;
					if (current.Info == null)
					{
						((Component)current).GetComponent<UnityEngine.UI.Image>().sprite = ResourceManager.LoadSprite("icon_bg");
					}
				}
			}
			this.startTime = (uint)this.treasureMapData.StartExploreTime;
			this.durTime = (uint)(this.treasureMapData.TMap.ExploreTime * 3600);
			this.endTime = this.startTime + this.durTime;
			this.prefix = "完成探险倒计时  ";
			this.suffix = string.Empty;
			this.color = "000000";
			this.StartRun = true;
			this.showTime = this.TimeTip;
			this.LeftButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnClickStopExplore));
			this.LeftBtnText.text = "终止";
			break;
		}
	}
	/// <summary>
	/// Met conditions show entirely green, e.g. "20/20"; unmet ones show the current value in blue
	/// and the target in green, e.g. "12/20".
	/// </summary>
	private string SetCdtTextColor(int curNum, int targetNum)
	{
		if (curNum >= targetNum)
		{
			return Util.SetTextColor(curNum + "/" + targetNum, Quality.Quality_Green);
		}
		return Util.SetTextColor(curNum.ToString(), Quality.Quality_Blue) + "/" + Util.SetTextColor(targetNum.ToString(), Quality.Quality_Green);
	}
	private void OnClickDelMap()
	{
		ISingleton<TreasureMapMgr>.Instance().RemoveInvalidMap(this.treasureMapData);
		UIManager.Instance.SendMsg(WindowID.TreasureMapUI, WindowMsgID.UpdateTreasureMapUI, null);
		this.Close();
	}
	private void OnClickStartExplore()
	{
		// Marks the army's slot block starting at 5 × ArmyIndex as exploring, stores the start
		// time and success rate, then re-runs InitByState so the buttons follow the map's state.
		ISingleton<TreasureMapMgr>.Instance().SetInfoExploreState(true, 5 * this.treasureMapData.ArmyIndex);
		ISingleton<TreasureMapMgr>.Instance().SetStartExploreTimeAndSuccessRate(this.treasureMapData, TimeSynchMgr.GetInstance().GetCurSecond(), this.successRate);
		this.InitByState();
		UIManager.Instance.SendMsg(WindowID.TreasureMapUI, WindowMsgID.UpdateTreasureMapUI, null);
	}
	private void OnClickStopExplore()
	{
		// Stops the countdown before the manager changes the map's state.
		this.StartRun = false;
		ISingleton<TreasureMapMgr>.Instance().SetInfoExploreState(false, 5 * this.treasureMapData.ArmyIndex);
		ISingleton<TreasureMapMgr>.Instance().StopExplore(this.treasureMapData);
		UIManager.Instance.SendMsg(WindowID.TreasureMapUI, WindowMsgID.UpdateTreasureMapUI, null);
		UIManager.Instance.SendMsg(WindowID.TreasureInfoUI, WindowMsgID.UpdateTreasureInfoUI, null);
	}
	/// <summary>
	/// Depending on the state, asks the manager to check this map for expiry or completion, then
	/// refreshes the map list and closes.
	/// </summary>
	public override void UpdateAttrValue()
	{
		switch (this.treasureMapData.TMapState)
		{
		case TreasureMapState.NotStart:
			ISingleton<TreasureMapMgr>.Instance().CheckInvalidData_One(this.treasureMapData);
			break;
		case TreasureMapState.Exploring:
			ISingleton<TreasureMapMgr>.Instance().CheckSuccessData_One(this.treasureMapData);
			break;
		}
		UIManager.Instance.SendMsg(WindowID.TreasureMapUI, WindowMsgID.UpdateTreasureMapUI, null);
		this.Close();
	}
	/// <summary>
	/// Adds the attribute over filled slots only, so an empty team gives 0.
	/// </summary>
	private int SumAttrValue(int cdt)
	{
		int num = 0;
		using (List<TreasureInfoArmyItem>.Enumerator enumerator = this.Items.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				TreasureInfoArmyItem current = enumerator.Current;
				if (current.Info != null)
				{
					num += current.Info.GetDevAttrValueByID((uint)cdt);
				}
			}
		}
		return num;
	}
	private int SumArmyLevel()
	{
		int num = 0;
		using (List<TreasureInfoArmyItem>.Enumerator enumerator = this.Items.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				TreasureInfoArmyItem current = enumerator.Current;
				if (current.Info != null)
				{
					num += (int)current.Info.level;
				}
			}
		}
		return num;
	}
	private int SumArmyNum()
	{
		int num = 0;
		using (List<TreasureInfoArmyItem>.Enumerator enumerator = this.Items.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				TreasureInfoArmyItem current = enumerator.Current;
				if (current.Info != null)
				{
					num++;
				}
			}
		}
		return num;
	}
}
