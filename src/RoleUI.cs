/*
 * Bag window listing role items from the common package, with five sort buttons. Each button
 * re-sorts the bag by one stat and turns its own label green while the others stay white.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class RoleUI : BagUI
{
    public Text[] SortBtnText;
    /// <summary>
    /// The order matches the button indices 0 to 4 used below. SortBtnText must not have more
    /// entries than this array.
    /// </summary>
    private string[] _sortBtnstr = new string[] { "等级\n排序", "统帅\n排序", "武力\n排序", "智力\n排序", "敏捷\n排序" };

    public override void Init()
    {
        mBagBase.Init(ItemType.Role, PackageType.PackageType_Common);
        for (int i = 0; i < SortBtnText.Length; i++)
        {
            SortBtnText[i].text = _sortBtnstr[i];
        }
        // -1 matches no button, so every label starts white.
        SetSortBtnTextColor(-1);
    }

    /// <summary>
    /// 设置按钮显示颜色,
    /// </summary>
    /// <param name="index"></param>
    private void SetSortBtnTextColor(int index)
    {
        for (int i = 0; i < SortBtnText.Length; i++)
        {
            // Rebuilds every label from its plain string, so the previous highlight is replaced
            // rather than added to.
            SortBtnText[i].text = Util.SetTextColor(_sortBtnstr[i], index == i? Quality.GREEN:Quality.WHITE);
        }
    }

    public void SortByLevel()
    {
        mBagBase.SetBag(ItemType.Role, BagPackType, null, CompareType.Level);
        SetSortBtnTextColor(0);
    }

    public void SortByCommander()
    {
        mBagBase.SetBag(ItemType.Role, BagPackType, null, CompareType.Commander);
        SetSortBtnTextColor(1);
    }

    public void SortByForce()
    {
        mBagBase.SetBag(ItemType.Role, BagPackType, null, CompareType.Force);
        SetSortBtnTextColor(2);
    }

    public void SortByIntelligence()
    {
        mBagBase.SetBag(ItemType.Role, BagPackType, null, CompareType.Intelligence);
        SetSortBtnTextColor(3);
    }

    public void SortBySpeed()
    {
        mBagBase.SetBag(ItemType.Role, BagPackType, null, CompareType.Speed);
        SetSortBtnTextColor(4);
    }
}
