/*
 * Converts between Unix seconds and local DateTime, and keeps a shifted clock: setting Now stores
 * its gap from the system clock in one shared offset that every later read of Now adds back.
 */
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
        // Text that fails to parse leaves the default, DateTime.MinValue.
        DateTime.TryParse(text, out time);
        return time;
    }

    // a day that starts at the given hour, e.g. 5: 04:00 still counts as the day before
    public static bool SameDate(DateTime a, DateTime b, int hour = 0)
    {
        long shift = hour * TimeSpan.TicksPerHour;
        // With hour 5, 04:00 of one day shifts back to 23:00 of the day before, so it gets the
        // same day number as 06:00 of that earlier day.
        return (a.Ticks - shift) / TimeSpan.TicksPerDay == (b.Ticks - shift) / TimeSpan.TicksPerDay;
    }
}
