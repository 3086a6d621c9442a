/*
 * Shows one dic_Yao entry's name colored by its Rare value, along with its icon, and destroys
 * itself when clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class GetSpiritTips : MonoBehaviour
{
    public Text Name;
    public ItemUI SpiritItem;
    Yao data;

    public void Start()
    {
        UIEventListener.Get(gameObject).onClick = OnCloseSelfCallBack;
    }

    public void SetData(uint id)
    {
        data = DicDataManager.GetInstance().dic_Yao[id];

        Name.text = Util.SetTextColor(data.Name, (Quality)data.Rare);

        SpiritItem.SetData(id);
    }

    public void OnCloseSelfCallBack(GameObject obj)
    {
        gameObject.SetActive(false);
        Object.Destroy(this.gameObject);
    }
}
