using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Formation detail tip: it fills an ItemZhenXing slot, puts the value for the current level into
/// the description, lists the values for each level, and sets the level and rarity labels. A click
/// on the panel runs OnClickCallBack or closes and destroys it.
/// </summary>
public class ItemZhengxingTips : MonoBehaviour
{
    public Text Dec;
    public ItemZhenXing item;
    public Text DecSkill;
    public Text[] QualityValue;
    public Image QualityValueImg;
    public Text Quality;
    public Text Rare;           //稀有度

    public Action OnClickCallBack;

    public void SetData(uint id, int qua = 1)
    {
        item.SetData(id, qua);
        garravex.Formation po = DicDataManager.GetInstance().dic_Formation[id];
        // Value is split on AppConst.GameFenHao and entry qua - 1 goes into Des; for example, qua
        // 2 inserts the second value. qua is not clamped here, so it must be at least 1.
        Dec.text = string.Format(po.Des, po.Value.Split(AppConst.GameFenHao)[qua - 1]);
        DecSkill.text = DicDataManager.GetInstance().dic_Formation[id].Des2;
        InitQualityValue(po);
        if (QualityValueImg != null && QualityValueImg.sprite == null)
        {
            QualityValueImg.sprite = ResourceManager.LoadSprite("ui_jinengpinzhi");
        }
        if (this.Quality != null)
        {
            this.Quality.text = Util.SetTextColor("第" + Util.GetDec(qua) + "重", global::Quality.Quality_Green);
        }
        //稀有度
        if (Rare != null)
        {
            Rare.text = "稀有度 " + Util.SetTextColor(Util.GetStrByQuality(po.Rare), Util.GetQualityColor(po.Rare));
        }
        // The click handler is put on the panel's own object, so clicking anywhere on it closes
        // the tip.
        UIEventListener.Get(gameObject).onClick = OnCloseSelfCallBack;
    }

    private void InitQualityValue(garravex.Formation mation)
    {
        string[] values = mation.Value.Split(AppConst.GameFenHao);
        if (QualityValue.Length > 0)
        {
            // The loop follows the number of values, so QualityValue needs at least that many
            // slots; null slots are skipped.
            for (int i = 0; i < values.Length; i++)
            {
                if (QualityValue[i] != null)
                {
                    QualityValue[i].text = values[i];
                }
            }
        }
    }

    public void OnCloseSelfCallBack(GameObject obj)
    {
        // A set callback replaces the default close entirely.
        if (OnClickCallBack != null)
        {
            OnClickCallBack();
        }
        else
        {
            gameObject.SetActive(false);
            Destroy(gameObject);
        }
    }
}
