/*
 * A per-proposal record of a user, a timestamp, an amount, and the Finame and TemRecurso flags.
 */
using System;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class PreFormalisticaBndesViewModel
    {
        public int IdProposta { get; set; }

        public int IdUsuario { get; set; }

        public DateTime Data { get; set; }

        public decimal Valor { get; set; }

        public bool Finame { get; set; }

        public bool TemRecurso { get; set; }
    }
}
