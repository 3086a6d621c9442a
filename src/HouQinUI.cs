/*
 * Window form of the logistics timer. On open it loads the subclass values, draws them at once and
 * schedules a refresh durTime - cuttime seconds ahead. Update checks every 20 frames, shows the
 * countdown and, when it reaches zero, runs the virtual update and redraw hooks.
 */
using UnityEngine;
using UnityEngine.UI;
using CommonMethod;

/// <summary>
/// 后勤功能存储数据
/// </summary>
public class HouQinUI : UIWndBase
{
    public Text UpdateTime;
    protected uint last_time = 0;
    protected uint cur_time;
    protected uint time;
    protected float product = 0;
    protected uint cuttime = 0;//刚开的矿产出产量
    private bool isupdate = false;
    private uint updatetime;

    protected uint durTime = 5*60;
    protected string showTime = string.Empty;

    public override void InitUIData()
    {
        base.InitUIData();
        
        last_time = 0;
        // isupdate stays false until the deadline below is set, so Update does nothing before the
        // first InitUIData.
        isupdate = false;
        InitHouQinAttrValue();
        UpdateHouQinUI();
        isupdate = true;
        updatetime = (uint)TimeSynchMgr.GetInstance().GetCurSecond() + (durTime - cuttime);

    }
    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);

    }
    public virtual void InitHouQinAttrValue()
    {
    }
    public virtual void UpdateHouQinAttrValue()
    {
    }
    public virtual void UpdateHouQinUI()
    {
        
    }
    void Update()
    {
        if (Time.frameCount % 20== 0 && isupdate)
        {
            
            uint now = (uint)TimeSynchMgr.GetInstance().GetCurSecond();
            cur_time = now >= updatetime ? 0 : updatetime - now;
            if (last_time != cur_time)
            {
                last_time = cur_time;
                showTime = CommonMethod_Time.GetCountTimeForLeftTimeUint(cur_time, FormatType.hour_min_sec);
                UpdateTime.text = showTime.ToString();

                if (cur_time <= 0)
                {
                    UpdateHouQinAttrValue();
                    UpdateHouQinUI();
                    // Moves the deadline past now in whole periods, so however many periods were
                    // missed the hooks run once; e.g. now 1000 s past the deadline with durTime
                    // 300 moves it 4 periods on, to 200 s ahead. The next check then sees a
                    // nonzero cur_time, so it does not fire again.
                    while (updatetime <= now)
                        updatetime += durTime;
                }
            }
        }

    }
    void ConnectNetwork(MessageBoxEvent evt)
    {
        if (evt == MessageBoxEvent.STYLE1_YES)
        {
            UIManager.Instance.CloseWindow(wndID);
        }
    }
}
