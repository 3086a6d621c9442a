/*
 * Popup with a title and body text that sizes its background to the body; a click destroys it.
 */
using UnityEngine;
using UnityEngine.UI;
public class ItemShowInfoTips : MonoBehaviour
{
    public Text Title;
    public Text Content;
    public RectTransform Bg;

    public void Start()
    {
        UIEventListener.Get(this.gameObject).onClick = OnCloseSelfCallBack;
    }

    public void SetData(string title,string content)
    {
        Title.text = title;
        Content.text = content;
        // The width stays at 650, and the height is the body's preferred height plus 85, so a body
        // needing 200 px gives a 285 px background.
        Bg.sizeDelta = new Vector2(650, Content.preferredHeight + 85);
    }

    public void OnCloseSelfCallBack(GameObject obj)
    {
        gameObject.SetActive(false);
        Destroy(gameObject);
    }
}
