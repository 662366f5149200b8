/*
 * A log entry made of an identifier, a timestamp and an action description.
 */
using System;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class LogViewModel
    {
        public int Id { get; set; }

        public DateTime Data { get; set; }

        public string Acao { get; set; }
    }
}
