/*
 * Shows one enemy drop tier: a tier label, the drop rate, and the dropped item with its count.
 */
using UnityEngine;

public class EnemyDropItem : MonoBehaviour {

    public UnityEngine.UI.Text Dec;
    public UnityEngine.UI.Text GaiLv;
    public ItemUI itmeUI;

    public void SetData(string drop,int index) {
        // The fields are item ID, count and rate. Fields 1001, 3 and 25 show item 1001 with count
        // 3 and "掉率 25%". A count of 1 is not shown.
        string[] dropItems = drop.Split(AppConst.GameFenHao);
        Dec.text = Util.GetDec(index+1)+"阶掉落";
        GaiLv.text = "掉率 "+dropItems[2]+"%";
       
        itmeUI.SetData(uint.Parse(dropItems[0]));
        if (int.Parse(dropItems[1]) > 1) {
            itmeUI.SetCount(int.Parse(dropItems[1]));
        }
    }
}
