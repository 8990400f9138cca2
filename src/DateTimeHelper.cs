using System;

public static class DateTimeHelper
{
    static TimeSpan s_Offset = TimeSpan.Zero;

    public static DateTime Now
    {
        get { return DateTime.Now + s_Offset; }
        set { s_Offset = value - DateTime.Now; }
    }

    public static DateTime FromTimestamp(long seconds)
    {
        return DateTimeOffset.FromUnixTimeSeconds(seconds).LocalDateTime;
    }

    public static DateTime FromTimestamp(this ulong seconds)
    {
        return FromTimestamp((long)seconds);
    }

    public static long ToTimestamp(DateTime time)
    {
        return new DateTimeOffset(time).ToUnixTimeSeconds();
    }

    public static DateTime Parse(string text)
    {
        DateTime time;
        DateTime.TryParse(text, out time);
        return time;
    }

    public static bool SameDate(DateTime a, DateTime b)
    {
        return a.Date == b.Date;
    }
}
