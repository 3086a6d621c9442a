/*
 * Shows a formula tip: fills each ItemUI slot with a single-count item for the matching id and
 * hides its level and stone widgets. The first id names the main item, and the title comes from
 * the first table entry whose SuccessID equals it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 药材包tips面板
/// </summary>
public class ItemFormulaDevTips : MonoBehaviour {
    public Text MainYao, TitleText;
    public List<ItemUI> Formulas = new List<ItemUI>();

    public void SetData(uint[] id)
    {

        // The loop runs over Formulas.Count, so id needs at least that many entries.
        for (int i = 0; i < Formulas.Count; i++)
        {
            Formulas[i].SetData(new ItemInfo(DicDataManager.GetInstance().dic_Item[id[i]], 1));
            Formulas[i].Level.SetActive(false);
            Formulas[i].StoneUI.gameObject.SetActive(false);
        }
        MainYao.text = DicDataManager.GetInstance().dic_Item[id[0]].Name;
        
        foreach (KeyValuePair<uint, garravex.Lianyaohu> yaoCaiHu in DicDataManager.GetInstance().dic_Lianyaohu)
        {
            if (yaoCaiHu.Value.SuccessID == id[0])
            {
                TitleText.text = yaoCaiHu.Value.ShowTypeName;
                break;
            }

        }
        // A click anywhere on the tip hides and destroys it.
        UIEventListener.Get(gameObject).onClick = OnClickDestroyTip;
    }

    public void OnClickDestroyTip(GameObject obj)
    {
        gameObject.SetActive(false);
        Object.Destroy(gameObject);
    }
}
