/*
 * Shows one tutorial step. It reads the step and sub-step from GameDataMgr, looks up the YinDao
 * row at step*10+stepcase, and places an icon, an arrow and a description from that row. Init runs
 * on open and again on each UpdateYinDaoUI message. Clicking the icon can forward the row's
 * message to another window. It then acts on the message ID: shifting the panel, closing, or
 * opening the army window and asking YinDaoMgr to check a later step.
 */
using UnityEngine;
using UnityEngine.UI;
using garravex;
using System;
using DG.Tweening;

public class YinDaoUI : UIWndBase
{
    public Image Hicon;
    public Text IconText;
    public RectTransform YinDaoPanel;
    public Transform JianTou;
    public Transform TipsText;

    public Text Dec;

    private int step;
    private int stepcase;
    private garravex.YinDao data;
    public override void InitUIData()
    {
        base.InitUIData();

        Init();
    }
    private void Init()
    {
        step = ISingleton<GameDataMgr>.Instance().YinDaoStep;
        stepcase = ISingleton<GameDataMgr>.Instance().YinDaoStepCase;
        ShowUI(step, stepcase);
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);

        if (msgId == WindowMsgID.UpdateYinDaoUI)
        {
            Init();
        }
    }

    private void ShowUI(int step, int stepcase)
    {
        float scaleY = 0;
        // The key packs the step and sub-step: step 3, sub-step 2 gives 32. The sub-step must stay
        // within 0–9, since step 3 sub-step 12 would give 42, the same key as step 4 sub-step 2. A
        // missing key throws.
        data = DicDataManager.GetInstance().dic_YinDao[step * 10 + stepcase];
        IconText.text = data.IconText;

        Hicon.sprite = ResourceManager.LoadSprite(data.Icon);

        if (data.IconSize>0)
        {
            Hicon.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(data.IconSize, data.IconSize);
        }
        else
        {
            Hicon.SetNativeSize();
        }

        // The arrow offset is half the icon height minus 10: an icon 100 high gives 40. Type 1
        // places the arrow above and pointing up. Other types place it below, rotated the other
        // way, with the description turned 180 degrees.
        scaleY = Hicon.transform.GetComponent<RectTransform>().sizeDelta.y / 2-10;

        if (data.Type == 1)
        {
            JianTou.localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
            JianTou.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, scaleY, 0);
            Dec.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else
        {
            JianTou.localRotation = Quaternion.Euler(new Vector3(0, 0, -90));

            JianTou.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -scaleY, 0);

            Dec.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 180));
        }

        YinDaoPanel.anchoredPosition = new Vector3(data.PostionX, data.PostionY, 0);
        TipsText.GetComponent<RectTransform>().anchoredPosition = new Vector3(40, data.PostionY, 0);

        Dec.text = DicDataManager.GetInstance().dic_Information[data.DesID].TEXT;

    }
    public void OnClickHiconCallBack()
    {
        // Uses the row from the last ShowUI, so the window must have been initialised before the
        // click.
        WindowMsgID msg = (WindowMsgID) data.SendMsg;
        
        if (data.IsMsg)
        {
            if (msg == WindowMsgID.YinDaoOpenArmyDetail)
            {
                // Only YinDaoOpenArmyDetail sends Army_Left as its parameter; other forwarded
                // messages send null.
                UIManager.Instance.SendMsg((WindowID)data.ReviceMsgWndID, msg,  ArmyType.Army_Left);
            }
            else
            {
                UIManager.Instance.SendMsg((WindowID)data.ReviceMsgWndID, msg, null);
            }
        }

        switch (msg)
        {
            // Each move case shifts the panel 60 units in local space: U moves it down, D up, L
            // right and R left.
            case WindowMsgID.YinDaoMoveU:
                YinDaoPanel.localPosition += new Vector3(0, -1*60, 0);
                break;
            case WindowMsgID.YinDaoMoveD:
                YinDaoPanel.localPosition += new Vector3(0, 1 * 60, 0);
                break;
            case WindowMsgID.YinDaoMoveL:
                YinDaoPanel.localPosition += new Vector3(1*60, 0, 0);
                break;
            case WindowMsgID.YinDaoMoveR:
                YinDaoPanel.localPosition += new Vector3(-1*60, 0, 0);
                break;
            case WindowMsgID.YinDaoSearch:
                Close();
                break;
            case WindowMsgID.YinDaoEquipWuQi:
                Close();
                break;
            case WindowMsgID.YinDaoUseSkill:
                Close();
                break;
            case WindowMsgID.YinDaoRuzhuChengchi:
                Close();
                break;
            case WindowMsgID.YinDaoOpenArmy:
                UIManager.Instance.ShowWindow(WindowID.ArmyUI);
                ISingleton<YinDaoMgr>.Instance().CheckYindao22();
                break;
            case WindowMsgID.YinDaoEquipHero:
                ISingleton<YinDaoMgr>.Instance().CheckYindao25();
                break;
            default:
                break;
        }
    }
}
