/*
 * Base for countdown widgets. Every twentieth frame while StartRun is set, it shows the time left
 * until startTime + durTime, measured against the estimated server second, as
 * hours:minutes:seconds. The text is wrapped in prefix, suffix and color. Once the end is reached,
 * UpdateAttrValue runs on each check until a subclass clears StartRun.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using CommonMethod;

public class CommonCountDown : UIWndBase
{
    protected bool StartRun;
    protected uint startTime;
    protected uint endTime;
    protected uint durTime;
    public Text showTime;
    protected string prefix;
    protected string suffix;
    protected string color;
    private UInt32 curtime;

    public virtual void InitAttrValue()
    { }
    public virtual void UpdateAttrValue()
    { }

    public virtual void UpdateUI() { }

    void Update()
    {
        if ((Time.frameCount % 20 == 0) && StartRun)
        {
            endTime = startTime + durTime;
            curtime = (UInt32)TimeSynchMgr.GetInstance().GetCurSecond();
            // The remaining time is clamped to 0 once curtime passes endTime, so the unsigned
            // subtraction never wraps around.
            showTime.text = Util.SetTextColor(prefix + CommonMethod_Time.GetCountTimeForLeftTimeUint((uint)(curtime >= endTime ? 0 : endTime - curtime), FormatType.hour_min_sec) + suffix, color);
            if (curtime >= endTime)
            {
                UpdateAttrValue();
            }
        }
    }
}
