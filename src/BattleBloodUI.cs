using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 战斗血条: the hp total of one side, in pages of the troops' full hp (an enemy line-up may be
/// stronger than the troops and then shows several pages).
/// </summary>
public class BattleBloodUI : MonoBehaviour
{
    public Image BloodImage;
    public Text PageNum;

    public void SetData(int page, float hp, int maxhp)
    {
        if (page > 0)
        {
            BloodImage.fillAmount = (hp - (page - 1) * maxhp) / maxhp;
        }
        else
        {
            BloodImage.fillAmount = 0;
        }
        PageNum.text = "x" + page;
        PageNum.gameObject.SetActive(page > 1);
    }
}
