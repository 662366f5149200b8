using System;
using System.Globalization;
using System.Linq;

namespace IronBug.Helpers
{
    public static class DateTimeHelper
    {
        private static readonly Lazy<TimeZoneInfo> Brasilia = new Lazy<TimeZoneInfo>(() =>
            TimeZoneInfo.GetSystemTimeZones().FirstOrDefault(z => z.Id == "E. South America Standard Time" || z.Id == "America/Sao_Paulo")
            ?? TimeZoneInfo.CreateCustomTimeZone("Brasilia", TimeSpan.FromHours(-3), "Brasilia", "Brasilia"));

        public static DateTime GetLastDayOfMonth(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
        }

        /// <summary>
        /// The given moment on Brasília's clock.
        /// </summary>
        public static DateTime HorarioDeBrasilia(DateTime date)
        {
            return TimeZoneInfo.ConvertTime(date, Brasilia.Value);
        }

        /// <summary>
        /// The date in the text, read in the culture (the current one when none is given).
        /// </summary>
        public static DateTime ToDateTime(this string text, CultureInfo culture = null)
        {
            return DateTime.Parse(text, culture ?? CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The short date, or empty text for null.
        /// </summary>
        public static string ToShortDateString(this DateTime? date)
        {
            return date.HasValue ? date.Value.ToShortDateString() : string.Empty;
        }

        /// <summary>
        /// Null when the text is no date in the culture.
        /// </summary>
        public static DateTime? ToDateTimeOrNull(string text, CultureInfo culture)
        {
            return DateTime.TryParse(text, culture, DateTimeStyles.None, out var date) ? date : (DateTime?)null;
        }
    }
}
