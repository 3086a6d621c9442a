/*
 * Row for one mine. It shows the item, the held count, production per cycle (or that amount times
 * the held count in total mode) and accumulated output against NumMax. Mine 65 shows these as coin
 * amounts through MoneyUIList instead of text. SetData(Mines) shows a single mine, and
 * SetData(uint) looks up the type in dic_Mines for the total view. InitHouQinAttrValue credits
 * whole cycles elapsed since the last update.
 */
using CommonUI;
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class MinesItem : HouQinItem
{
	public Text NumDec;

	public Text Num;

	public Text ProductDec;
	
	public Text Production;

    public Text MaxProduction;

    public ItemUI Item;

	private uint mMaxProduction;

    private uint HaveMines;

    private Mines mine;

    public ShowMoneyUI[] MoneyUIList;
    public GameObject SlashPanel;
    /// <summary>
    /// 数量
    /// </summary>
    private uint total;
    /// <summary>
    /// 是总数且有多个相同 true 否则 false
    /// </summary>
    private bool IsShowTotal=false;

    /// <summary>
    /// 根据最大数量 进行调整
    /// </summary>
    float GetSlashPanelX(uint max)
    {
        // Example: max 25000 gives 25, two digits, so X is 60 + 10 = 70. Max 500 gives 0, one
        // digit, so X is 80.
        return 60 + (3- (max / 1000).ToString().Length)*10;
    }
    public override void UpdateHouQinUI()
	{
        Item.SetData(mine.ItemID);
        NumDec.text = mine.Name + "总数";
        total = ISingleton<MinesMgr>.Instance().GetHaveNum(mine.ID);
        Num.text = total.ToString();

        mMaxProduction = mine.NumMax;
        HaveMines= ISingleton<MinesMgr>.Instance().GetTotalProdution(mine.ID);
        if (IsShowTotal)
            ProductDec.text = mine.Name + "总产量";
        else
            ProductDec.text = LanguageMgr.Instance.GetText("Mines_Production", mine.Name);

        // MoneyUIList must hold at least three entries: [0] is per-cycle or total production, [1]
        // is accumulated output and [2] is the cap.
        if (mine.ID == 65)
        {         
            for (int i = 0; i < MoneyUIList.Length; i++)
            {
                MoneyUIList[i].gameObject.SetActive(true);
            }
            MoneyUIList[1].SetData(ShowType.Right, (int)HaveMines, MoneyType.MoneyType_Coin);
            MoneyUIList[2].SetData(ShowType.Right, (int)mMaxProduction, MoneyType.MoneyType_Coin);
            SlashPanel.SetActive(true);
            Production.gameObject.SetActive(false);
            MaxProduction.gameObject.SetActive(false);
            SlashPanel.transform.localPosition = new Vector3(GetSlashPanelX(mMaxProduction),35,0);
            if (IsShowTotal)
                MoneyUIList[0].SetData(ShowType.Right, (int)(mine.Num * total), MoneyType.MoneyType_Coin);
            else
                MoneyUIList[0].SetData(ShowType.Right, (int)mine.Num, MoneyType.MoneyType_Coin);
        }
        else
        {          
            SlashPanel.SetActive(false);
            for (int i = 0; i < MoneyUIList.Length; i++)
            {
                MoneyUIList[i].gameObject.SetActive(false);
            }

            Production.gameObject.SetActive(true);
            MaxProduction.gameObject.SetActive(true);
            if (IsShowTotal)
                Production.text = (mine.Num * total).ToString();
            else
                Production.text = mine.Num.ToString();
            // Green while accumulated output is below the cap, red once it reaches or passes it.
            if (HaveMines < mMaxProduction)
                MaxProduction.text = LanguageMgr.Instance.GetText("Tips_Color_Green_Percent", HaveMines, mMaxProduction);
            else
                MaxProduction.text = LanguageMgr.Instance.GetText("Tips_Color_Red_Percent", HaveMines, mMaxProduction);
        }
    }

    public void SetData(Mines data)
    {
        IsShowTotal = false;
        mine = data;
        Init();
        UpdateHouQinUI(); 
    }
    public void SetData(uint type)
    {
        IsShowTotal = true;
        mine = DicDataManager.GetInstance().dic_Mines[type];
        Init();
        UpdateHouQinUI();
    }
    public override void InitHouQinAttrValue()
    {
        product = mine.Num;
        // The multiplication by 60 puts durTime in seconds, matching the GetCurSecond difference
        // below; a Time of 5 gives 300.
        durTime = mine.Time * 60;    
        time = (uint)(TimeSynchMgr.GetInstance().GetCurSecond() - ISingleton<MinesMgr>.Instance().GetLastUpdateTime(mine.ID));
        // Example: 700 seconds elapsed with durTime 300 gives cuttime 100 and num 2, so
        // UpdateMines receives 2 * product.
        cuttime = time % durTime;

        int num = (int)(time / durTime);
        if (num>0)
        {
            ISingleton<MinesMgr>.Instance().UpdateMines(mine.ID, (uint)(num * product));
        }
    }
    public override void UpdateHouQinAttrValue()
    {
        // Credits exactly one cycle's product to this mine.
        ISingleton<MinesMgr>.Instance().UpdateMines(mine.ID,(uint)product);
    }
}
