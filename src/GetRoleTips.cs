/*
 * A popup for an obtained hero showing its name colored by quality and its icon. When ItemDataMgr
 * already holds an overlay entry for it, a note says it became 10 shards, or 10 of the soul
 * container item if that entry is quality 6. Closing destroys the popup and, for item 42201, calls
 * YinDaoMgr.CheckYindao21.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class GetRoleTips : MonoBehaviour
{
    public Text Name;
    public GameObject Dec;
    public ItemUI RoleItem;

    Item data;
    public void Start()
    {
        UIEventListener.Get(gameObject).onClick = OnCloseSelfCallBack;
    }

    public void SetData(uint id)
    {
        ItemInfo item = ISingleton<ItemDataMgr>.Instance().GetOverLayItemListByID(id);
        Text decont = Dec.GetComponent<Text>();

        // A non-null entry selects the duplicate message, and m_qaulity 6 selects the soul
        // container wording.
        if (item != null)
        {
            Dec.SetActive(true);
            if (item.m_qaulity == 6)
            {
                Item soulID = DicDataManager.GetInstance().
                                              dic_Item[ISingleton<ItemDataMgr>.Instance().GetSoulContainerId(item.Id)];
                
                decont.text = "您的武将已满阶\n获得的碎片已转化为 "
                              + Util.SetTextColor(10.ToString(), Quality.Quality_Green)
                              + " 个【"
                              + Util.SetTextColor(soulID.Name, (Quality)soulID.Quality) 
                              + "】";
            }
            else
            {
                decont.text = "你已经拥有该武将,但未满阶\n已转化成 "
                              + Util.SetTextColor(10.ToString(), Quality.Quality_Green)
                              + " 个该武将碎片";
            }
        }
        else
        {
            Dec.SetActive(false);
        }


        data = DicDataManager.GetInstance().dic_Item[id];

        Name.text = Util.SetTextColor(data.Name, (Quality)data.Quality);

        RoleItem.SetData(id);
    }

    public void OnCloseSelfCallBack(GameObject obj)
    {
        gameObject.SetActive(false);
        Object.Destroy(this.gameObject);
        // data is assigned only in SetData, so SetData must run before the popup is closed.
        if (data.ID == 42201)
        {
            ISingleton<YinDaoMgr>.Instance().CheckYindao21();
        }

    }
}
