/*
 * Shows the hero tower dungeon panel. InitUIData looks up the current dungeon ID for the tower map
 * type, registers it with FuBenMgr, then fills in the floor, enemy icon, description and the count
 * of item 1904. FubenID, set there, is read by every later call, so InitUIData has to run first.
 * Resetting spends one item 1904, resets the dungeon and redraws through ShowUI. Entering sets the
 * map level to 6, messages the main city window and closes this one.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using garravex;

/// <summary>
/// 英雄塔界面管理
/// </summary>
public class HeroTowerUI : UIWndBase
{

	public Text Titile;
    public Text Infomation;
    public Image Icon;
    public Text CurFloor;
    public Button ResetButton;
    public Text ItemNum;

    private uint FubenID;
    private int num;

	public override void InitUIData()
	{
        base.InitUIData();
        FubenID = Util.GetCurFubenID(MapBulidType.YingXiongTa);
        ISingleton<FuBenMgr>.Instance().AddFuBen(FubenID);
        ShowUI();
    }

    private void ShowUI()
    {
        FuBenData fuben = ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(FubenID);
        if (fuben != null)
        {
            CurFloor.text = LanguageMgr.Instance.GetText("Cur_floor", fuben.Floor);
        }

        // The dic_Pagoda indexer throws if FubenID has no entry. Enemy is split on
        // AppConst.GameFenHao, and its third part is parsed as the item ID whose icon is shown. It
        // needs at least three parts, and that part must parse as a uint.
        PagodaEnemy mPagodaEnemy = DicDataManager.GetInstance().dic_Pagoda[FubenID];
        uint monsterid = uint.Parse(mPagodaEnemy.Enemy.Split(AppConst.GameFenHao)[2]);
        Icon.sprite = ResourceManager.LoadSprite(DicDataManager.GetInstance().dic_Item[monsterid].Icon);

        ItemInfo iteminfo = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(1904);
        if (iteminfo != null)
        {
            num = iteminfo.num;
        }
        else
        {
            num = 0;
        }
        // Reset is enabled only with at least one item 1904 held. The label shows the held count
        // against a requirement of 1, red at zero and green otherwise.
        ResetButton.interactable = num > 0 ? true : false;
        if (num == 0)
        {
            ItemNum.text = Util.SetTextColor("0", Quality.Quality_Red) + "/" + 1;
        }
        else
        {
            ItemNum.text = Util.SetTextColor(num.ToString(), Quality.Quality_Green) + "/" + 1;
        }
        Infomation.text = mPagodaEnemy.Dia;
    }

	public override void OnMsg(WindowMsgID msgId, object param)
	{
        base.OnMsg(msgId, param);
    }

    public void EnterFuBen()
    {
        ISingleton<PlayerMapMgr>.Instance().SetLevel(6);
        UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.EnterOtherMap, MapBulidType.None);
        Close();
    }

    public void OnResetHeroTower()
    {
        ISingleton<ItemDataMgr>.Instance().UseItem(1904, 1);
        ISingleton<FuBenMgr>.Instance().ResetFuBen(FubenID, true);
        ShowUI();
        ISingleton<CommonTip>.Instance().ShowTip("重置成功", TipType.PopTip, 1.5f);
    }
}
