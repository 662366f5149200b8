/*
 * A written opinion on a claim, tied to its author and to the claim status at creation time. While
 * Editavel is true, the last such opinion has its text replaced instead of a new one being added.
 */
using System;
using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.SegurosProagro
{
    public class ParecerDoSeguroProagro
    {
        public int Id { get; set; }
        public int IdSeguroProagro { get; set; }
        public int IdUsuario { get; set; }
        public DateTime Data { get; set; }
        public Enums.StatusDoSeguroProagro Status { get; set; }
        public string Texto { get; set; }
        public bool Editavel { get; set; }

        public virtual SeguroProagro SeguroProagro { get; set; }
        public virtual Usuario Usuario { get; set; }
    }
}
