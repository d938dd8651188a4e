/*
 * Static helpers that turn numbers, durations, Unix timestamps and small indexes into display
 * strings. Relative times use the server clock from TimeMgr and localized templates from
 * UIUtil.XLAT. Timestamp conversions build their 1970 epoch either shifted into local time or
 * unshifted, which decides whether the output follows the device time zone.
 */
using UnityEngine;
using System;

/// <summary>
/// 数据辅助工具
/// </summary>
public class DataUtil
{
    static string[] RomeNumbers = new string[12] { "Ⅰ", "Ⅱ", "Ⅲ", "Ⅳ", "Ⅴ", "Ⅵ", "Ⅶ", "Ⅷ", "Ⅸ", "Ⅹ", "Ⅺ", "Ⅻ" };
    static string[] QualityStrings = new string[6] { "01", "02", "03", "04", "05", "06" };
    public DataUtil()
    {
        
    }

    /// <summary>
    /// Divides by the largest power of a thousand below num, adds that power's suffix letter and
    /// prints one decimal with n1; 1500 gives 1.5K and 2500000 gives 2.5M. Zero and negatives give
    /// 0, and values under 1000 print unchanged.
    /// </summary>
    public static string NumberFormatShort(Int64 num)
    {
        if (num <= 0) return "0";
        if (num < Mathf.Pow(10, 3)) return num.ToString();
        if (num < Mathf.Pow(10, 6)) return (num / Mathf.Pow(10, 3)).ToString("n1") + "K";
        if (num < Mathf.Pow(10, 9)) return (num / Mathf.Pow(10, 6)).ToString("n1") + "M";
        if (num < Mathf.Pow(10, 12)) return (num / Mathf.Pow(10, 9)).ToString("n1") + "G";
        if (num < Mathf.Pow(10, 15)) return (num / Mathf.Pow(10, 12)).ToString("n1") + "T";
        if (num < Mathf.Pow(10, 18)) return (num / Mathf.Pow(10, 15)).ToString("n1") + "P";
        if (num < Mathf.Pow(10, 21)) return (num / Mathf.Pow(10, 18)).ToString("n1") + "E";
        if (num < Mathf.Pow(10, 24)) return (num / Mathf.Pow(10, 21)).ToString("n1") + "Z";
        if (num < Mathf.Pow(10, 27)) return (num / Mathf.Pow(10, 24)).ToString("n1") + "Y";
        if (num < Mathf.Pow(10, 30)) return (num / Mathf.Pow(10, 27)).ToString("n1") + "B";
        if (num < Mathf.Pow(10, 33)) return (num / Mathf.Pow(10, 30)).ToString("n1") + "N";
        if (num < Mathf.Pow(10, 36)) return (num / Mathf.Pow(10, 33)).ToString("n1") + "D";
        if (num < Mathf.Pow(10, 39)) return (num / Mathf.Pow(10, 36)).ToString("n1") + "C";
		return num.ToString () + "K";
    }

    /// <summary>
    /// 把时间转化为规定字符串
    /// </summary>
    /// <param name="seconds">传入时间值</param>
    /// <returns>格式化后的时间字符串</returns>
	public static string SecondsFormat(int seconds)
    {
        // Seconds beyond 59 carry into minutes, hours and days; 90061 gives 1d 01:01:01, while
        // 3725 gives 01:02:05 with no day part.
        TimeSpan span = new TimeSpan(0, 0, seconds);

        if (span.Days >= 1)
        {
            string value = span.Days + "d ";
            value += span.Hours.ToString("00");
            value += ":";
            value += span.Minutes.ToString("00");
            value += ":";
            value += span.Seconds.ToString("00");
            return value;
        }
        
        return span.Hours.ToString("00") + ":" + span.Minutes.ToString("00") + ":" + span.Seconds.ToString("00");
    }

    /// <summary>
    /// 把数字转化为规定字符串
    /// </summary>
    /// <param name="num">传入数字值</param>
    /// <returns>格式化后的数字字符串</returns>
    public static string NumberFormat(int num)
    {
        // N0 inserts the current culture's group separators with no decimals, so 1234567 becomes
        // 1,234,567 under an English culture.
        return string.Format("{0:N0}", num);
    }

    public static string NumberFormat(long num)
    {
        return string.Format("{0:N0}", num);
    }

    public static string NumberCommonFormat(int num)
    {
        // Only numbers whose decimal text has at most three characters are formatted, with two
        // decimals (42 gives 42.00); longer ones, including -100, return null.
        if (num.ToString().Length <= 3)
        {
            return num.ToString("n2");
        }
        return null;
    }

    /// <summary>
    /// 把数字转化为百分比字符串
    /// </summary>
    /// <param name="f">传入数字值</param>
    /// <returns>格式化后的百分比字符串</returns>
    public static string NumberFormatPercent(float f)
    {
        // The #% pattern multiplies by 100 and rounds to whole digits, so 0.256 gives 26%.
        return f.ToString("#%");
    }
    //得到时间戳
    public static int Time()
    {
        DateTime dt = new DateTime(1970,1,1);
        // Counts whole seconds from 1970 to the device's local clock and then subtracts a fixed
        // 28800 seconds, so the result depends on the device time zone.
        int stamp = (int)((System.DateTime.Now.Ticks - dt.Ticks) / TimeSpan.TicksPerSecond - 28800);
        return stamp;
    }

    //根据时间戳生成时间字符串
    public static string GetTimeConvert(int stamp)
    {
        int endStamp = Singleton<TimeMgr>.Instance.GetCurrentServerTime();
        // Age of the stamp measured against the server time from TimeMgr; a stamp in the future
        // gives an empty string.
        int timePass = endStamp -stamp;
        if (timePass <  0)
        {
            return string.Empty;
        }
        else if (timePass < 60)
        {
            // Under a minute the template receives seconds, under an hour whole minutes and under
            // a day whole hours; an age of 7300 seconds passes 2 to hoursAgo.
            return string.Format(UIUtil.XLAT("secondsAgo", false,false),timePass);
        }
        else if (timePass < 3600)
        {
            int minutes = timePass / 60;
            return string.Format(UIUtil.XLAT("minsAgo", false, false), minutes);
        }
        else if (timePass < 86400)
        {
            int hours = timePass / 3600;
            return string.Format(UIUtil.XLAT("hoursAgo", false, false), hours);
        }
        DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // Appending seven zeros multiplies the seconds by ten million, the tick count of one
        // second, so a stamp of 60 becomes 600000000 ticks.
        long lTime = long.Parse(stamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        DateTime targetDt = start.Add(toNow);
        string time = string.Format("{0}-{1}-{2} {3}:{4}:{5}", targetDt.Year, targetDt.Month, targetDt.Day, targetDt.Hour, targetDt.Minute, targetDt.Second);
		return time;
    }

    //根据时间戳生成时间字符串(不需要时间差)
    public static string GetTimeConvert1(int stamp)
    {
        int endStamp = Singleton<TimeMgr>.Instance.GetCurrentServerTime();
        int timePass = endStamp - stamp;
        // Always prints the absolute date and time, whatever the stamp's age, and pads every field
        // except the year to two digits.
        DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        long lTime = long.Parse(stamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        DateTime targetDt = start.Add(toNow);
        string time = string.Format("{0}-{1}-{2} {3}:{4}:{5}", targetDt.Year, targetDt.Month.ToString("00"), targetDt.Day.ToString("00"), targetDt.Hour.ToString("00"), targetDt.Minute.ToString("00"), targetDt.Second.ToString("00"));
        return time;
    }

    public static string GetRomeNumberString(int n)
    {
        if (n <= 0 || n > 12) return string.Empty;
        return RomeNumbers[n - 1];
    }

    public static string GetPropQualityName(int n, bool isCircle = false)
    {
        if (n <= 0 || n > 6) return string.Empty;
        string headstr = isCircle ? "PZ_Circle" : "PZ_Rect";
        // For example n = 3 with isCircle gives PZ_Circle03; n outside 1 to 6 has already returned
        // empty.
        return headstr + QualityStrings[n - 1];
    }
    public static long ConvertDateTime(DateTime time)
    {
        DateTime Jan1970 = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        System.TimeSpan toNow = time.Subtract(Jan1970);
        // Whole seconds between time and the epoch shifted into local time; the cast drops the
        // fractional part.
        return (long )toNow.TotalSeconds;
    }

    //UnixTimeStampToDateTime
    public static string ConvertUnixTime(long timeStamp)
    { 
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // Reverses ConvertDateTime by adding the seconds to the local-time epoch, then prints
        // zero-padded 24-hour fields.
        DateTime dtDateTime = startTime.AddSeconds(timeStamp); 
        string time = dtDateTime.ToString("yyyy/MM/dd HH:mm:ss"); 
        return time;
    }

    public static string LondonConvertUnixTime(long timeStamp)
    {
        // The epoch is used without any time-zone shift, so the printed time does not follow the
        // device zone.
        DateTime startTime = new DateTime(1970, 1, 1,0,0,0);
        DateTime dtDateTime = startTime.AddSeconds(timeStamp);
        string time = dtDateTime.ToString("yyyy/MM/dd HH:mm:ss");
        return time;
    }
}
