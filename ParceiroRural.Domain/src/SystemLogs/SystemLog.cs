/*
 * Row shape for a log entry: message and template, level, timestamp, exception text and a
 * properties string.
 */
using System;

namespace ParceiroRural.Domain.SystemLogs
{
    public class SystemLog
    {
        public int Id { get; set; }

        public string Message { get; set; }

        public string MessageTemplate { get; set; }

        public string Level { get; set; }

        public DateTime TimeStamp { get; set; }

        public string Exception { get; set; }

        public string Properties { get; set; }
    }
}
