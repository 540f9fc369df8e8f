/// <summary>
/// The words TimeAgo builds its relative times from, e.g. "3" + minutes + ago.
/// </summary>
public static class Messages
{
    /// <summary>
    /// Each method returns a fixed English literal with no spaces and no culture lookup, so every
    /// user gets the same text and any spacing comes from the caller.
    /// </summary>
    public static string RelativeTimeJustNow()
    {
        return "just now";
    }

    public static string RelativeTimeMinute()
    {
        return "minute";
    }

    public static string RelativeTimeMinutes()
    {
        return "minutes";
    }

    public static string RelativeTimeHour()
    {
        return "hour";
    }

    public static string RelativeTimeHours()
    {
        return "hours";
    }

    public static string RelativeTimeYesterday()
    {
        return "yesterday";
    }

    /// <summary>
    /// Days and weeks have only plural words here, unlike minutes and hours, which also have a
    /// singular.
    /// </summary>
    public static string RelativeTimeDays()
    {
        return "days";
    }

    public static string RelativeTimeWeeks()
    {
        return "weeks";
    }

    public static string RelativeTimeAgo()
    {
        return "ago";
    }
}
