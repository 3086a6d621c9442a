/*
 * Fills one attribute row with the attribute's name and value, and shows any developed bonus as a
 * separate colored amount.
 */
using UnityEngine;
using garravex;

public class AttrUI : MonoBehaviour {

    public UnityEngine.UI.Text AttrName;
    public UnityEngine.UI.Text AttrValue;

    public void SetData(ItemInfo info, ItemAttr attr) {
        AttrName.text = Util.GetAttrNameByID(attr.id);
        if (info != null) {
            // If the developed value is 130 and the base is 100, the row reads "100+" followed by
            // a colored 30. With no item info, or no difference, only the base value shows.
            if (info.GetDevAttrValueByID(attr.id) == attr.attrValue) {
                AttrValue.text = attr.attrValue.ToString();
            } else {
                AttrValue.text = attr.attrValue + "+" + Util.SetTextColor((info.GetDevAttrValueByID(attr.id) - attr.attrValue).ToString(),"4ed77e");
            }
        } else {
            AttrValue.text = attr.attrValue.ToString();
        }
    }
}
