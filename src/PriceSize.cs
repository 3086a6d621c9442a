using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a price as a number followed by a currency icon and reports the combined width for layout.
/// </summary>
public class PriceSize: MonoBehaviour
{
    public Image MoneyType;
    public Text MoneyValue;

    public void SetData(int index,uint money)
    {
        MoneyValue.text = money.ToString();
        MoneyType.sprite = ResourceManager.LoadSprite(Util.GetMoneyNameByIndex(index));
        // The icon is placed just after the text's preferred width, so it follows the number.
        MoneyType.transform.localPosition = MoneyValue.transform.localPosition + new Vector3(MoneyValue.preferredWidth, 0, 0);
    }

    public float GetSize()
    {
        if (!gameObject.activeSelf) return 0;
        // Zero when inactive; otherwise the text width plus 41 for the icon.
        return MoneyValue.preferredWidth + 41;
    }
}
