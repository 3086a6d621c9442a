/*
 * Base window for panels that refresh once a day at a fixed hour, held in updateTime, which is 0
 * by default and so means midnight. Every 20 frames Update recomputes the seconds left to the next
 * refresh point and shows them as a countdown. It calls the virtual FixedUpdateUI when the
 * countdown hits zero or jumps upward, which means the point was passed between checks. Subclasses
 * call IsReset on open with their stored last-refresh second to catch a refresh missed while the
 * window was closed.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using garravex;
using CommonMethod;

public class FixedTimeUpdateUI : UIWndBase 
{
    public Text CountDownTime;
    protected int updateTime = 0;

    uint time;
    protected string timeDec = "重置倒计时 ";
    public override void InitUIData()
    {
    }
    // Update is called once per frame
    public void Update()
    {
        if (Time.frameCount % 20 == 0)
        {

            if (CountDownTime != null)
            {
                uint lastTime = time;
                time = GetCountDownNextHour(updateTime);
                CountDownTime.text = timeDec + CommonMethod_Time.GetCountTimeForLeftTimeUint(time, FormatType.hour_min_sec);

                // lastTime != 0 keeps the first check after opening from firing: time starts at 0,
                // so any positive first value would otherwise look like a jump.
                if (time == 0 || (lastTime != 0 && time > lastTime))
                {
                    FixedUpdateUI();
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
    //调用这个方法进行更新数据
    public virtual void FixedUpdateUI()
    {
        
    }
    /// <summary>
    /// Seconds until the next hour:00:00; e.g. at 14:30 with hour 0, today's midnight has passed,
    /// so the target is tomorrow 00:00 and the result is 34200.
    /// </summary>
    private uint GetCountDownNextHour(int hour)
    {
        DateTime curTime = TimeSynchMgr.GetInstance().GetCurTime();

        DateTime todayTime = new DateTime(curTime.Year,curTime.Month,curTime.Day,hour,0,0);

        DateTime resultTime;
        if (todayTime > curTime)
        {
            resultTime = todayTime;
        }
        else
        {
            DateTime temp = curTime.AddDays(1);
            resultTime = new DateTime(temp.Year, temp.Month, temp.Day, hour, 0, 0);
        }
        return (uint)Math.Round((resultTime - curTime).TotalSeconds, MidpointRounding.AwayFromZero);
    }
    public bool IsReset(int lastUpdateTime)
    {
        DateTime last = TimeSynchMgr.GetInstance().GetTime((uint)lastUpdateTime);
        DateTime curTime = TimeSynchMgr.GetInstance().GetCurTime();

        int temp = (int)Math.Round((curTime - last).TotalSeconds,MidpointRounding.AwayFromZero);
        // A gap of a full day always contains a refresh point, so no further check is needed.
        if (temp >= 86400)
            return true;
        // Otherwise only yesterday's or today's refresh point can lie between last and now; either
        // one inside that span means a refresh was due.
        DateTime yestoday = curTime.AddDays(-1);
        DateTime yestodayTime = new DateTime(yestoday.Year, yestoday.Month, yestoday.Day, updateTime, 0, 0);
        DateTime todayTime = new DateTime(curTime.Year, curTime.Month, curTime.Day, updateTime, 0, 0);
        if(IsCanUpdate(yestodayTime,last) || IsCanUpdate(todayTime,last))
            return true;
        return false;
    }

    /// <summary>
    /// 这个检查时间段内有没有刷新时间
    /// </summary>
    private bool IsCanUpdate(DateTime time,DateTime last)
    {
        DateTime curTime = TimeSynchMgr.GetInstance().GetCurTime();
        int temp =(int) Math.Round((time - last).TotalSeconds);
        int temp2 = (int)Math.Round((time - curTime).TotalSeconds);
        // True only when the refresh point is after last and before now, compared in rounded
        // seconds.
        if (temp > 0 && temp2 < 0)
            return true;
        return false;
    }
}
