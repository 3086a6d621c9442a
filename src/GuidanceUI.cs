/*
 * Pages through a seven-page beginner guide, each page showing image "xinshou" plus its number and
 * a title from the title array. mNum is 1-based and runs from 1 to Max; Next past Max closes the
 * window, and every Close asks YinDaoMgr to check tutorial stage 11.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuidanceUI : UIWndBase
{
    public Image guidImage;
    public Text guidNum;
    public Text nextText;
    public Button NeedGuidButton;
    public Button LastButton;
    public Button NextButton;
    public Text Context;
    public Text Title;
    int mNum;
    private int Max = 7;

    /// <summary>
    /// Must hold Max entries, because ShowUI reads title[mNum - 1].
    /// </summary>
    private string[] title = { "序言", "走路", "开宝箱", "新武将出战", "战斗", "如何复活", "引导结束" };

    public override void InitUIData()
    {
        base.InitUIData();
        mNum = 1;
        ShowUI();
        NeedGuidButton.gameObject.SetActive(false);
        MusicManager.Instance.Play(510);
    }

    void Start() {
        ISingleton<GameDataMgr>.Instance().FinishGuid();
    }

    void ShowUI()
    {
        // Hiding the back button on page 1 keeps mNum from dropping below 1.
        LastButton.gameObject.SetActive(mNum>1);
        if (mNum == Max)
        {
            nextText.text = "引导结束";
        }
        else
        {
            nextText.text = "下一页";
        }
        guidNum.text = mNum + "/" + Max;
        guidImage.sprite = ResourceManager.LoadSprite("xinshou" + mNum);
        Title.text = mNum + " " + title[mNum - 1];
        Title.gameObject.SetActive(true);
        if (mNum == 1)
        {
            Context.gameObject.SetActive(false);
        }
        else if (mNum == 7)
        {
            Context.gameObject.SetActive(true);
            Context.text = DicDataManager.GetInstance().dic_Information[114].TEXT;
            Context.alignment = TextAnchor.MiddleLeft;
            Context.transform.localPosition = new Vector3(100.0f, 0, 0);
        }else
        {
            Context.gameObject.SetActive(false);
        }
    }

    public void OnClickLastButton()
    {
        mNum--;
        ShowUI();
    }

    public void OnClickNextButton()
    {
        mNum++;
        // On page 7, Next makes mNum 8, which plays sound 502 and closes instead of redrawing.
        if (mNum > Max)
        {
            MusicManager.Instance.Play(502);
            Close();
        }
        else
        {
            ShowUI();
        }
    }

    public void OnClickCloseGuidButton()
    {
        Close();
        ISingleton<GameDataMgr>.Instance().CloseGuid(true);
    }

    public override void Close()
    {
        base.Close();
        //进入下个引导
        ISingleton<YinDaoMgr>.Instance().CheckYindao11();
    }
}
