/*
 * A tip panel with content, name and skill-level slots; Start wires a click on the panel itself to
 * hide and destroy it.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;

public class ItemArrowsTips : MonoBehaviour
{
    public Text content;
    public Text name;
    public GameObject skillLevel;
    public void Start()
    {
        UIEventListener tempLis= UIEventListener.Get(gameObject);
            tempLis.onClick = OnCloseButtonClick;
    }

    //点击关闭自己
    public void OnCloseButtonClick(GameObject obj)
    {
        gameObject.SetActive(false);
        Destroy(gameObject);
    }
}
