/*
 * An opinion on a Proagro insurance record, holding its author, timestamp, status value, text and
 * an Editavel flag.
 */
using ParceiroRural.Domain.SegurosProagro.Enums;
using System;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class ParecerDoSeguroProagroViewModel
    {
        public int Id { get; set; }
        public int IdSeguroProagro { get; set; }
        public int IdUsuario { get; set; }
        public DateTime Data { get; set; }
        public StatusDoSeguroProagro Status { get; set; }
        public string Texto { get; set; }
        public bool Editavel { get; set; }
    }
}
