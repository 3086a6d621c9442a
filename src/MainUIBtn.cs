/*
 * Turns one main city icon into a button: InitData shows it with the window ID and sprite from a
 * UI table row, pressing shrinks the icon to 90% until release, and clicking opens the stored
 * window.
 */
using UnityEngine;
using garravex;
using UnityEngine.UI;

//主城IconBtn
public class MainUIBtn: MonoBehaviour
{
    public WindowID mWid;

    public Image BtnIcon;

    void Awake()
    {
        UIEventListener.Get(gameObject).onClick = OnMainCityBtnClicked;
        UIEventListener.Get(gameObject).onDown = OnPress;
        UIEventListener.Get(gameObject).onUp = OnUp;
    }

    void OnPress(GameObject obj)
    {
        BtnIcon.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
    }

    void OnUp(GameObject obj)
    {
        BtnIcon.transform.localScale =Vector3.one;
    }

    public void InitData(garravex.UIManager uiData)
    {
        this.gameObject.SetActive(true);
        // The table row ID is cast directly, so row IDs must equal WindowID values.
        mWid = (WindowID)uiData.ID;
        BtnIcon.sprite = ResourceManager.LoadSprite(uiData.IconName);
    }

    public void OnMainCityBtnClicked(GameObject go)
    {
        UIManager.Instance.ShowWindow(mWid, true);
    }
}
