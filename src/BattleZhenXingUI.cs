/*
 * Shows the icon of the formation with the given id, or the no-formation text when the id is 0.
 * The detail handler only reveals the tips object.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class BattleZhenXingUI : MonoBehaviour {
    public Text NoZhenXing;
    public Image ZhenXingIcon;
    public GameObject ZhenXingTips;
    public void SetData(uint id)
    {
        if (id > 0)
        {
            // A nonzero id must exist in dic_Formation, because it is indexed directly.
            ZhenXingIcon.sprite = ResourceManager.LoadSprite(DicDataManager.GetInstance().dic_Formation[id].Icon);
            ZhenXingIcon.gameObject.SetActive(true);
            NoZhenXing.gameObject.SetActive(false);
        }
        else
        {
            ZhenXingIcon.gameObject.SetActive(false);
            NoZhenXing.gameObject.SetActive(true);
        }
    }

    public void OnShowZhenXingDetail()
    {
        ZhenXingTips.SetActive(true);
    }
}
