/*
 * Formats a TimeSpan as hours and minutes, letting hours run past 24 instead of rolling into days.
 */
using System;

namespace ParceiroRural.Domain.Helpers
{
    public static class TimeSpanHelper
    {

        public static string DurationString(this TimeSpan duration)
        {
            if (duration.TotalHours < 24)
            {
                return duration.ToString(@"hh\:mm");
            }

            // Example: 30 h 15 min gives TotalMinutes 1815, hours 30.25 and minutes 15, so the
            // result is "30:15".
            var hours = duration.TotalMinutes / 60;
            var minutes = duration.TotalMinutes - (Math.Floor(hours) * 60);

            return string.Format("{0:00}:{1:00}", Math.Floor(hours), Math.Floor(minutes));
        }
    }
}
