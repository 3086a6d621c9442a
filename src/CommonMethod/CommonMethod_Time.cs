using System;

namespace CommonMethod
{
    /// <summary>
    /// Time helpers: the device clock in Unix seconds and count-down texts of a number of seconds
    /// left, e.g. 3725 s is "01:02:05" as hour_min_sec and "62:05" as min_sec.
    /// </summary>
    public static class CommonMethod_Time
    {
        public static int GetTimeSec()
        {
            return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        public static string GetCountTimeForLeftTimeUint(uint sec, FormatType type)
        {
            switch (type)
            {
                case FormatType.min_sec:
                    return string.Format("{0:00}:{1:00}", sec / 60, sec % 60);
                default:
                    return string.Format("{0:00}:{1:00}:{2:00}", sec / 3600, sec % 3600 / 60, sec % 60);
            }
        }

        /// <summary>
        /// A time already past counts as none left.
        /// </summary>
        public static string GetCountTimeForLeftTime(int sec, FormatType type)
        {
            return GetCountTimeForLeftTimeUint(sec > 0 ? (uint)sec : 0, type);
        }
    }
}
