/*
 * Turns a past DateTime into a localized relative-time phrase such as "just now", "3 hours ago" or
 * "2 weeks ago", built from Messages strings. It returns null for dates a day or more in the
 * future or 31 or more days back, so callers must handle a missing phrase.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

internal sealed class TimeAgo
{
    public static string FormatTimeAgo(DateTime date)
    {
        // Calculate elapsed time.
        TimeSpan ts = DateTime.Now.Subtract(date);

        // Conversions
        // 1 day = 24 hours = 1440 minutes = 86400 seconds
        int elapsedDays = (int)ts.TotalDays,
            elapsedSecs = (int)ts.TotalSeconds;

        // TotalDays is truncated toward zero, so a date less than a day in the future still gives
        // 0 days and a negative second count, which lands in the just-now branch.
        if (elapsedDays < 0 || elapsedDays >= 31)
        {
            return null;
        }
        
        if (elapsedDays == 0)
        {
            // Today
            if (elapsedSecs < 60)
            {
                return Messages.RelativeTimeJustNow();
            }
            else if (elapsedSecs < 120)
            { 
                return "1 " + Messages.RelativeTimeMinute() + " " + Messages.RelativeTimeAgo(); 
            }
            else if (elapsedSecs < 3600)
            {
                // Minutes are floored, so 150 seconds gives 2.
                return string.Format("{0} " + Messages.RelativeTimeMinutes() + " " + Messages.RelativeTimeAgo(), Math.Floor((double)elapsedSecs / 60));
            }
            else if (elapsedSecs < 7200)
            {
                return "1 " + Messages.RelativeTimeHour() + " " + Messages.RelativeTimeAgo();
            }
            else if (elapsedSecs < 86400)
            {
                // Hours are floored, so 10000 seconds gives 2.
                return string.Format("{0} " + Messages.RelativeTimeHours() + " " + Messages.RelativeTimeAgo(), Math.Floor((double)elapsedSecs / 3600));
            }
        }

        if (elapsedDays == 1)
        {
            return Messages.RelativeTimeYesterday();
        }
        else if (elapsedDays < 7)
        {
            return string.Format("{0} " + Messages.RelativeTimeDays() + " " + Messages.RelativeTimeAgo(), elapsedDays);
        }
        else if (elapsedDays < 31)
        {
            // Weeks round up, so 8 days gives ceil(8/7) = 2 and 30 days gives 5.
            return string.Format("{0} " + Messages.RelativeTimeWeeks() + " " + Messages.RelativeTimeAgo(), Math.Ceiling((double)elapsedDays / 7));
        }

        return null;
    }
}
