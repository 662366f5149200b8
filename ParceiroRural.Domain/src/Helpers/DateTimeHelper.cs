/*
 * Date and time extensions: working-day checks, whole-year age, relative phrases such as "3
 * minutes ago", and stepping back to a working day. Relative phrases take their words and formats
 * from a resource chosen by the current UI culture: pt-BR gets Portuguese, and every other culture
 * gets English. The two resource classes implement the same interface, so the formatting logic
 * never depends on the language.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ParceiroRural.Domain.Helpers
{
    public static class DateTimeHelper
    {
        /// <summary>
        /// Sunday is never a working day, and Saturday is one only when saturdayIsWorkDay is true.
        /// Holiday matching uses DateTime equality, so a holiday entry must carry the same time of
        /// day as date to match.
        /// </summary>
        public static bool IsWorkingDay(this DateTime date, bool saturdayIsWorkDay = false, IEnumerable<DateTime> feriados = default(IEnumerable<DateTime>))
        {
            if (feriados == null)
            {
                feriados = new List<DateTime>(); ;
            }

            return date.DayOfWeek != DayOfWeek.Sunday && (saturdayIsWorkDay || date.DayOfWeek != DayOfWeek.Saturday)
               && !feriados.Contains(date);
        }

        /// <summary>
        /// Whole days elapsed up to now are divided by 365 using integer division. Example: 7300
        /// days gives 20, and 7299 days gives 19.
        /// </summary>
        public static int Idade(this DateTime date)
        {
            return (int)(DateTime.Now - date).TotalDays / 365;
        }

        /// <summary>
        /// Dates ahead of now are handled by flipping the interval and using the future format.
        /// Thresholds are checked in order: under 0.9 s, under 55 s, under 55 min, under one day,
        /// and then day-level output.
        /// </summary>
        public static string ToRelativeString(this DateTime dt)
        {
            var dateTimeResource = GetDateTimeResource();

            var ts = DateTime.Now - dt;
            // Checks if time is negative
            bool future = false;

            if (ts.TotalSeconds < 0)
            {
                ts = -ts;
                future = true;
            }

            double delta = ts.TotalSeconds;

            // Less than a second +/-.
            if (delta < 0.9)
                return dateTimeResource.Now;

            string format = future ? dateTimeResource.FutureFormat : dateTimeResource.PastFormat;

            if (delta < 55)
            {
                // Math.Max keeps the count at least 1. Example: 0.95 s has ts.Seconds 0 but reads
                // "1 second".
                int arg0 = Math.Max(1, ts.Seconds);
                return string.Format(format, arg0, arg0 == 1 ? dateTimeResource.Second : dateTimeResource.Seconds);
            }
            else if (delta < 3300)
            {
                // For intervals between 55 and 59 minutes ts.Minutes is never 0, so these read as
                // 55 to 59 minutes. The next branch starts at 3300 s, so 56 minutes lands there
                // with ts.Hours 0, and Max turns it into "1 hour".
                int arg0 = Math.Max(1, ts.Minutes);
                return string.Format(format, arg0, arg0 == 1 ? dateTimeResource.Minute : dateTimeResource.Minutes);
            }
            else if (delta < 86400)
            {
                // Example: 90 minutes ago gives delta 5400, ts.Hours 1 and the singular unit, so
                // the result is "1 hour ago".
                int arg0 = Math.Max(1, ts.Hours);
                return string.Format(format, arg0, arg0 == 1 ? dateTimeResource.Hour : dateTimeResource.Hours);
            }
            else
            {
                // From 1 to 2 days the result reads yesterday or tomorrow. From 2 to 3 days it
                // reads "2 days" in the tense format. Beyond that it shows the date, including the
                // year only when the year differs from the current one. AddTime then appends the
                // clock time of dt, for example "yesterday at 3:05 PM".
                object data = delta < 172800 ? future ? dateTimeResource.Tomorrow : dateTimeResource.Yesterday :
                    delta < 259200 ? string.Format(format, 2, dateTimeResource.Days) :
                    dt.Year != DateTime.Now.Year ? dt.ToString(dateTimeResource.OtherYear) : dt.ToString(dateTimeResource.SameYear);

                return string.Format(dateTimeResource.AddTime, data, dt);
            }
        }

        /// <summary>
        /// Subtracts calendar days first, then moves back one day at a time until a working day is
        /// reached. Saturdays count as non-working and no holidays are passed. Example: Monday
        /// minus 1 is Sunday, which steps back through Saturday to Friday.
        /// </summary>
        public static DateTime SubtractDay(this DateTime date, int days)
        {
            date = date.AddDays(-days);

            while (!date.IsWorkingDay())
            {
                date = date.AddDays(-1);
            }

            return date;
        }

        private static IDateTimeResource GetDateTimeResource()
        {
            // The comparison is exact, so any culture name other than "pt-BR", such as "pt-PT" or
            // "pt", falls back to English.
            var ptbr = Thread.CurrentThread.CurrentUICulture.ToString() == "pt-BR";

            return ptbr ? new DateTimeResourcePtBr() as IDateTimeResource : new DateTimeResourceEnUs();
        }

        public interface IDateTimeResource
        {
            string AddTime { get; }
            string Days { get; }
            string FutureFormat { get; }
            string Hour { get; }
            string Hours { get; }
            string Minute { get; }
            string Minutes { get; }
            string Now { get; }
            string OtherYear { get; }
            string PastFormat { get; }
            string SameYear { get; }
            string Second { get; }
            string Seconds { get; }
            string Tomorrow { get; }
            string Yesterday { get; }
        }

        public class DateTimeResourceEnUs : IDateTimeResource
        {
            public string AddTime
            {
                get
                {
                    return "{0} at {1:t}";
                }
            }

            public string Days
            {
                get
                {
                    return "days";
                }
            }

            public string FutureFormat
            {
                get
                {
                    return "in {0} {1}";
                }
            }

            public string Hour
            {
                get
                {
                    return "hour";
                }
            }

            public string Hours
            {
                get
                {
                    return "hours";
                }
            }

            public string Minute
            {
                get
                {
                    return "minute";
                }
            }

            public string Minutes
            {
                get
                {
                    return "minutes";
                }
            }

            public string Now
            {
                get
                {
                    return "now";
                }
            }

            public string OtherYear
            {
                get
                {
                    return "MMM d, yyyy";
                }
            }

            public string PastFormat
            {
                get
                {
                    return "{0} {1} ago";
                }
            }

            public string SameYear
            {
                get
                {
                    return "MMM d";
                }
            }

            public string Second
            {
                get
                {
                    return "second";
                }
            }

            public string Seconds
            {
                get
                {
                    return "seconds";
                }
            }

            public string Tomorrow
            {
                get
                {
                    return "tomorrow";
                }
            }

            public string Yesterday
            {
                get
                {
                    return "yesterday";
                }
            }
        }

        public class DateTimeResourcePtBr : IDateTimeResource
        {
            public string AddTime
            {
                get
                {
                    return "{0} às {1:H:mm}";
                }
            }

            public string Days
            {
                get
                {
                    return "dias";
                }
            }

            public string FutureFormat
            {
                get
                {
                    return "em {0} {1}";
                }
            }

            public string Hour
            {
                get
                {
                    return "hora";
                }
            }

            public string Hours
            {
                get
                {
                    return "horas";
                }
            }

            public string Minute
            {
                get
                {
                    return "minuto";
                }
            }

            public string Minutes
            {
                get
                {
                    return "minutos";
                }
            }

            public string Now
            {
                get
                {
                    return "agora";
                }
            }

            public string OtherYear
            {
                get
                {
                    return "d 'de' MMMM 'de' yyyy";
                }
            }

            public string PastFormat
            {
                get
                {
                    return "há {0} {1}";
                }
            }

            public string SameYear
            {
                get
                {
                    return "d 'de' MMMM";
                }
            }

            public string Second
            {
                get
                {
                    return "segundo";
                }
            }

            public string Seconds
            {
                get
                {
                    return "segundos";
                }
            }

            public string Tomorrow
            {
                get
                {
                    return "amanhã";
                }
            }

            public string Yesterday
            {
                get
                {
                    return "ontem";
                }
            }
        }
    }
}
