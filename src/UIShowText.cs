using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 战斗飘字: a number or a line of text that rises over a fighter and hides itself again, which
/// frees it for the next one.
/// </summary>
public class UIShowText : MonoBehaviour
{
    public Text ShowText;

    public void SetText(int value, Color color, bool crit, int index)
    {
        ShowText.text = value > 0 ? "+" + value : value.ToString();
        transform.localScale = crit ? Vector3.one * 1.5f : Vector3.one;
        Show(color, index);
    }

    public void SetCleanText(string text, Color color, int index)
    {
        ShowText.text = text;
        transform.localScale = Vector3.one;
        Show(color, index);
    }

    //同时飘出的字按序号错开
    private void Show(Color color, int index)
    {
        ShowText.color = color;
        gameObject.SetActive(true);
        transform.localPosition = new Vector3(40, index * 30, 0);
        transform.DOLocalMoveY(index * 30 + 60, 0.8f).SetEase(Ease.OutQuad).OnComplete(() => gameObject.SetActive(false));
    }
}
