using UnityEngine;
using UnityEngine.UI;
using garravex;

/// <summary>
/// Tip of an achievement just reached: its name and the troop bonus it gives. A click closes it.
/// </summary>
public class AchievementTips : MonoBehaviour
{
    public Text Name;
    public Text Bonus;

    public void Start()
    {
        UIEventListener.Get(gameObject).onClick = OnCloseSelfCallBack;
    }

    public void SetData(uint id)
    {
        Chengjiu data = DicDataManager.GetInstance().dic_Achievement[id];
        Name.text = data.Name;
        Bonus.text = Util.GetArmyNameByType((ArmyType)data.Army) + Util.GetAttrNameByID(data.AttrID) + " +" + data.AttrValue;
    }

    public void OnCloseSelfCallBack(GameObject obj)
    {
        Destroy(gameObject);
    }
}
