/*
 * Turns second-based Unix timestamps into local DateTime values and formatted strings. It
 * estimates the current server second from the server time recorded at login plus the phone
 * runtime elapsed since then. Most helpers go through GetCurSecond or GetTime. It also tracks the
 * offset between server time and CommonMethod_Time.GetTimeSec() to flag a changed device clock. It
 * checks whether the current time of day lies in a configured window, and it builds localized
 * countdown and time-ago texts through LanguageMgr.
 */
using System;
using UnityEngine;
using CommonMethod;
public class TimeSynchMgr
{
    private static TimeSynchMgr instance = null;
    /// <summary>
    /// Creates the instance lazily. The first call also resets relaTime to a default DateTime.
    /// </summary>
    public static TimeSynchMgr GetInstance()
    {
        if (instance == null)
        {
            instance = new TimeSynchMgr();
            relaTime = new DateTime();
        }
        return instance;
    }

    static DateTime relaTime;
    /// <summary>
    /// relaSecond holds the last recorded gap in seconds between the server time and the local
    /// clock; a value of 0 means none has been recorded yet.
    /// </summary>
    public static int relaSecond = 0;
    public static int nowRelaSecond = 0;

    public string GetUniDateTime(uint time)
    {
        string str = GetTime(time).ToString("yyy-MM-dd HH:mm:ss");
        return str;
    }

    public string GetUniDateTimeMinute(uint time)
    {
        string str = GetTime(time).ToString("mm:ss");
        return str;
    }

    /// <summary>
    /// Appending seven zeros to the decimal text multiplies the seconds by 10^7, which turns them
    /// into 100-nanosecond ticks. For example, 60 becomes 600000000 ticks, one minute, which is
    /// added to the 1970 epoch converted to local time.
    /// </summary>
    public DateTime GetTime(uint time)
    {
        string str = time.ToString();
        DateTime dt = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        long lTime = long.Parse(str + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        return dt.Add(toNow);
    }

    public string GetUniDateTimeDay(uint time)
    {
        string str = GetTime(time).ToString("yyy-MM-dd");
        return str;
    }

    public string GetUniDateTimeDayMin(uint time)
    {
        string str = GetTime(time).ToString("yyy-MM-dd  HH:mm");
        return str;
    }

    /// <summary>
    /// Expects text such as "10:30/12:00" and tests the current time of day against it. At 10:45
    /// the hours match and 45 &gt;= 30, and 10 &lt; 12, so it returns true. At 12:00 the hour is
    /// past 10, but 12 equals the end hour and 0 &lt; 0 fails, so it returns false. A wrong number
    /// of '/' or ':' parts logs an error and returns false, and a non-numeric part throws from
    /// Int32.Parse.
    /// </summary>
    public bool CompareTime(string time)
    {
        string[] rate = time.Split('/');
        DateTime date = GetCurTime();
        TimeSpan span = date.TimeOfDay;
        if (rate.Length == 2)
        {
            string[] min = rate[0].Split(':');
            string[] max = rate[1].Split(':');
            if (min.Length == 2 && max.Length == 2)
            {
                if (span.Hours == Int32.Parse(min[0]) && span.Minutes >= Int32.Parse(min[1]))
                {
                    if (span.Hours < Int32.Parse(max[0]) || (span.Hours == Int32.Parse(max[0]) && span.Minutes < Int32.Parse(max[1])))
                    {
                        return true;
                    }
                }
                else if (span.Hours > Int32.Parse(min[0]))
                {
                    if (span.Hours < Int32.Parse(max[0]))
                    {
                        return true;
                    }
                    else if (span.Hours == Int32.Parse(max[0]) && span.Minutes < Int32.Parse(max[1]))
                    {
                        return true;
                    }
                }
            }
            else
            {
                Debug.LogError("配置表时间格式填写有误");
            }
        }
        else
        {
            Debug.LogError("配置表时间格式填写有误");
        }

        return false;
    }

    /// <summary>
    /// The first call stores the offset. Each later call computes a new offset. When verify is set
    /// and the new offset differs from the stored one by more than 600 seconds, ActivityMgr is told
    /// the time was changed; for example, 100 then 800 differ by 700. The new offset always
    /// replaces the stored one. An offset of exactly 0 counts as not yet recorded.
    /// </summary>
    public void GetRelattimeFromServer(uint time, bool verify)
    {
        if (relaSecond == 0)
        {
            relaSecond = (int)time - CommonMethod_Time.GetTimeSec();
        }
        else
        {
            nowRelaSecond = (int)time - CommonMethod_Time.GetTimeSec();

            if (verify)
            {
                int compare = Mathf.Abs(nowRelaSecond - relaSecond);
                Debug.LogError("相差时间  " + compare);
                //10分钟 
                if (compare > 600)
                {
                    Debug.LogError("您修改了系统时间");
                    ISingleton<ActivityMgr>.Instance().SetChangeTime(true);
                }
            }

            relaSecond = nowRelaSecond;
        }
    }

    /// <summary>
    /// Adds the runtime elapsed since login, as the SDK reports it, to the server time recorded at
    /// login.
    /// </summary>
    public int GetCurSecond()
    {
        return AppConst.ServerTime + (NtUniSdk.SdkU3d.SdkGetPhoneRunTime() - AppConst.LoginPhoneRuntime);
    }

    public DateTime GetCurTime()
    {
        DateTime date = new DateTime();

        uint currentTime = (uint)GetCurSecond();
        date = GetTime(currentTime);
        return date;
    }

    /// <summary>
    /// Subtracts the same local epoch that GetTime adds, so the result is the seconds value
    /// GetCurSecond produced.
    /// </summary>
    public uint GetCurTimeStamp()
    {
        DateTime startD = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        return (uint)(this.GetCurTime() - startD).TotalSeconds;
    }

    /// <summary>
    /// DateTime.Parse uses the current culture's format and reads the result as local time.
    /// </summary>
    public uint GetTimeStamp(string time)
    {
        DateTime startD = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        return (uint)(System.DateTime.Parse(time) - startD).TotalSeconds;
    }

    /// <summary>
    /// diff is the number of seconds since the timestamp. With 90000 seconds, h=25, which gives the
    /// day text with 1. With 7200 seconds, the hour text gets 2. Anything under a minute, including
    /// a future timestamp, shows the minute text with 1.
    /// </summary>
    public string GetLastTimeString2(int timestamp)
    {
        string a = LanguageMgr.Instance.GetText("GENERAL_0137");
        string b = LanguageMgr.Instance.GetText("GENERAL_0136");
        string c = LanguageMgr.Instance.GetText("GENERAL_0138");

        //1天 1小时 1分
        int Now = GetCurSecond();
        int diff = Now - timestamp;
        int h = diff / 3600;
        if (h > 0)
        {
            if (h < 24)
            {
                return string.Format(b, h);
            }
            int d = h / 24;
            return string.Format(a, d);
        }

        int miniu = diff / 60;
        if (miniu > 0)
        {
            return string.Format(c, miniu);
        }

        return string.Format(c, 1);
    }

    /// <summary>
    /// Maps DayOfWeek to 1..7 with Monday as 1 and Sunday as 7 instead of 0.
    /// </summary>
    public int GetWeekOfDay()
    {
        if (GetCurTime().DayOfWeek == 0)
        {
            return 7;
        }
        else
        {
            return (int)GetCurTime().DayOfWeek;
        }
    }
    /// <summary>
    /// deadLinetimestamp unit--s
    /// </summary>
    public string GetTimeCountDownString(uint deadline,out bool bZero)
    {
        // Takes the seconds left until the deadline and splits them into days, hours and minutes.
        // Hours and minutes from 1 to 9 get a leading zero, zero stays "0", and negatives become
        // "0". For example, 93784 seconds gives 1, "02", "03". bZero is true once no time is left.
        long tempTime = (long)deadline - (long)GetInstance().GetCurTimeStamp();
        TimeSpan t2 = new TimeSpan(0, 0,(int)tempTime);
        string strHours = t2.Hours < 10 && t2.Hours > 0 ? "0" + t2.Hours : t2.Hours.ToString();
        string strMinute = t2.Minutes < 10 && t2.Minutes > 0 ? "0" + t2.Minutes : t2.Minutes.ToString();
        strHours = t2.Hours < 0 ? "0" : strHours;
        strMinute = t2.Minutes < 0 ? "0" : strMinute;
        bZero = tempTime <= 0L ? true : false;
        return LanguageMgr.Instance.GetText("NEW_OPERATION_ACTIVITY_TIME_TO_DOWN_ACCURATE", t2.Days, strHours, strMinute);
    }
    /// <summary>
    /// IN[-DAY , HOUR , MINUTE,CONTENT]
    /// </summary>
    public string GetTimeCountDownString(TimeSpan time,out bool bZero)
    {
        // Pads and clamps the hours and minutes in the same way as the deadline overload, but uses
        // the given span directly.
        string strHours = time.Hours < 10 && time.Hours > 0 ? "0" + time.Hours : time.Hours.ToString();
        string strMinute = time.Minutes < 10 && time.Minutes > 0 ? "0" + time.Minutes : time.Minutes.ToString();
        strHours = time.Hours < 0 ? "0" : strHours;
        strMinute = time.Minutes < 0 ? "0" : strMinute;
        bZero = time.TotalSeconds <= 0 ? true : false;
        return LanguageMgr.Instance.GetText("NEW_OPERATION_ACTIVITY_TIME_TO_DOWN_ACCURATE", time.Days, strHours, strMinute);
    }

    /// <summary>
    /// Returns the whole days left. The count goes down to zero or below once the deadline has
    /// passed.
    /// </summary>
    public int GetTimeCountDownDayString(uint deadline)
    {
        long tempTime = (long)deadline - (long)GetInstance().GetCurTimeStamp();
        TimeSpan t2 = new TimeSpan(0, 0, (int)tempTime);
        return t2.Days;
    }
}
