/*
 * Audit log row with the time, the action text and the requesting IP.
 */
using System;

namespace ParceiroRural.Domain.Logs
{
    public class Log
    {
        public int Id { get; set; }

        public DateTime Data { get; set; }

        public string Acao { get; set; }

        public string Ip { get; set; }
    }
}
