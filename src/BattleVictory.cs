/*
 * Works out battle rewards from every action in the battle manager's enemy list, shows them on the
 * victory panel and credits them to the player. SetBattleVictory adds up soul and coin for each
 * enemy as the enemy's base value times its level multiplier. It collects each rolled drop and
 * fills the fixed DropList slots in order, granting every item it shows. It then adds the soul and
 * coin to saved money. OnClickCloseBattle hides the panel and calls LevelBattle.
 */
using garravex;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleVictory : MonoBehaviour
{
    public ShowMoneyUI showMoney;
    /** 每个战场显示的物品 */
    public ItemUI[] DropList;
    public Text DropSoul;
    /// <summary>
    /// Rebuilt on each SetBattleVictory call; slot i of DropList shows entry i.
    /// </summary>
    private List<DropItem> itemlist = new List<DropItem>();

    public void SetBattleVictory()
    {
        float dropSoul = 0;
        float dropCoin = 0;
        EnemyProp ep = null;
        Enemy tEnemy = null;
        DropItem didp = null;
        EnemyLevel td = null;
        itemlist.Clear();
        List<BaseAction> tbaList = BattleManager.Instance().enemyActionList.GetActionList();
        foreach (BaseAction ba in tbaList)
        {
            ep = (EnemyProp)ba.actionProp;
            tEnemy = DicDataManager.GetInstance().dic_Enemy[ep.GetID()];
            td = DicDataManager.GetInstance().dic_EnemyLevel[ep.GetLevel()];
            // Example: Spirit 10 with a level Spirit of 1.5 adds 15. The float sums are cut to int
            // only when shown and credited, so 2.4 + 2.4 gives 4, not 2 + 2.
            dropSoul += tEnemy.Spirit * td.Spirit;
            dropCoin += tEnemy.Rich * td.Rich;
            didp = Util.GetDropItem(tEnemy);
            if (didp != null)
            {
                itemlist.Add(didp);
            }
        }

        Item tItem = null;
        // Only the first DropList.Length drops are shown and granted, and slots past the drop
        // count are hidden.
        for (int i = 0; i < DropList.Length; i++)
        {
            if (i < itemlist.Count)
            {
                DropList[i].gameObject.SetActive(true);
                DropList[i].SetData(itemlist[i].id);
                DropList[i].SetCount(itemlist[i].num, 1);
                ItemDataMgr.Instance().GMGetItem(itemlist[i].id, itemlist[i].num);
                tItem = DicDataManager.GetInstance().dic_Item[itemlist[i].id];
                // Items of type 6 get a click handler that parses the callback parameter as a uint
                // and opens property tips for it.
                if (tItem.Type == 6)
                {
                    DropList[i].OnClickCallBack = OnClickPieceCallBack;
                }
            }
            else
            {
                DropList[i].gameObject.SetActive(false);
            }
        }
        DropSoul.text = ((int)dropSoul).ToString();
        showMoney.SetData(ShowType.Middle, (int)dropCoin, MoneyType.MoneyType_Coin);

        // 保存战斗胜利的数据信息
        GameDataMgr.Instance().AddMoneyByType(MoneyType.MoneyType_Soul, (int)dropSoul);
        GameDataMgr.Instance().AddMoneyByType(MoneyType.MoneyType_Coin, (int)dropCoin);
    }

    private void OnClickPieceCallBack(object param)
    {
        TipsManager.GetInstance().LoadPropTips(uint.Parse(param.ToString()));
    }

    public void OnClickCloseBattle()
    {
        this.gameObject.SetActive(false);
        BattleManager.Instance().LevelBattle();
    }
}
