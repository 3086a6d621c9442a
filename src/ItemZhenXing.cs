using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One formation slot: it shows the icon, quality-coloured name and frame for a formation id, or a
/// "none" label for id 0; a click runs OnClickItemCallBack or opens formation tips with the stored
/// id and level.
/// </summary>
public class ItemZhenXing : MonoBehaviour
{
    public Text ZhenXingName;
    public Text NoZhenXing;
    public Image ZhenXingIcon;
    public Image ZhenXingQuality;
    private uint zhenxingID; //阵型模板ID
    private int zhenxing_quality;//阵型强化等级

    public Action OnClickItemCallBack;


    /// <summary>
    /// 设置阵型显示
    /// </summary>
    /// <param name="id">阵型模板ID</param>
    /// <param name="qua">阵型强化等级</param>
    public void SetData(uint id, int qua = 1)
    {
        gameObject.SetActive(true);
        zhenxingID = id;
        zhenxing_quality = qua;
        // Levels below 1 are raised to 1, so a level of 0 shows as 1 for the colour, the frame and
        // the tips.
        if (zhenxing_quality < 1)
        {
            zhenxing_quality = 1;
        }
        // The frame does not catch clicks, so they reach the controls beneath it.
        ZhenXingQuality.raycastTarget = false;
        // Id 0 means no formation; any other id must exist in dic_Formation.
        if (id > 0)
        {
            garravex.Formation po = DicDataManager.GetInstance().dic_Formation[id];

            ZhenXingIcon.sprite = ResourceManager.LoadSprite(po.Icon);
            ZhenXingIcon.gameObject.SetActive(true);
            NoZhenXing.gameObject.SetActive(false);
            ZhenXingName.gameObject.SetActive(true);
            ZhenXingName.text = Util.SetTextColor(po.Name, (Quality)zhenxing_quality);
            ZhenXingQuality.sprite = ResourceManager.LoadSprite(Util.GetQualityFrame(zhenxing_quality));
            ZhenXingQuality.gameObject.SetActive(true);
        }
        else
        {
            ZhenXingName.gameObject.SetActive(false);
            ZhenXingIcon.gameObject.SetActive(false);
            NoZhenXing.gameObject.SetActive(true);
            ZhenXingQuality.gameObject.SetActive(false);
        }
    }

    public void OnShowZhenXingDetail()
    {
        if (OnClickItemCallBack != null)
        {
            OnClickItemCallBack();
        }
        else
        {
            // With id 0 the tips are still requested, with id 0.
            TipsManager.GetInstance().LoadItemZhenXingTips(zhenxingID, zhenxing_quality);
        }
    }
}
