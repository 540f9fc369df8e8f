/*
 * Turns the time since a moment, measured on the local clock, into a short relative phrase chosen
 * by thresholds. Times 31 or more days back, or a whole day or more ahead, give null.
 */
using System;

internal sealed class TimeAgoFormatter
{
    public TimeAgoFormatter()
    {
    }
    public static string FormatTimeAgo(DateTime time)
    {
        TimeSpan timeSpan = DateTime.Now.Subtract(time);
        int days = (int)timeSpan.TotalDays;
        int seconds = (int)timeSpan.TotalSeconds;
        if (days < 0 || days >= 31)
        {
            return null;
        }
        // On day 0 the phrase is chosen by seconds: under 60, under 120, whole minutes below an
        // hour (150 gives 2), under two hours, then whole hours (9000 gives 2). Truncation counts
        // a time less than a day in the future as day 0 with negative seconds, which lands in the
        // first branch.
        if (days == 0)
        {
            if (seconds < 60)
            {
                return StringLookup.zt(-1634816619);
            }
            if (seconds < 120)
            {
                return StringLookup.zt(-1634816636);
            }
            if (seconds < 3600)
            {
                return string.Format(StringLookup.zt(-1634816585), Math.Floor((double)seconds / 60.0));
            }
            if (seconds < 7200)
            {
                return StringLookup.zt(-1634816547);
            }
            if (seconds < 86400)
            {
                return string.Format(StringLookup.zt(-1634816562), Math.Floor((double)seconds / 3600.0));
            }
        }
        if (days == 1)
        {
            return StringLookup.zt(-1634816526);
        }
        if (days < 7)
        {
            return string.Format(StringLookup.zt(-1634816542), days);
        }
        // Weeks are rounded up, so 8 days gives 2 and 30 gives 5.
        if (days < 31)
        {
            return string.Format(StringLookup.zt(-1634816747), Math.Ceiling((double)days / 7.0));
        }
        return null;
    }
}
