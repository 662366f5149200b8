/*
 * Withdrawal process of a claim, identified by claim, user and version. The creation date is
 * required, while the request and cancellation dates are nullable, so either may be absent.
 */
using System;
using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.SegurosProagro
{
    public class ProcessoDeDesistenciaDoSeguroProagro
    {
        public int IdSeguroProagro { get; set; }
        public int IdUsuario { get; set; }
        public int Versao { get; set; }
        public DateTime DataDeCriacao { get; set; }
        public DateTime? DataDeSolicitacao { get; set; }
        public DateTime? DataDeCancelamento { get; set; }

        public virtual SeguroProagro SeguroProagro { get; set; }
        public virtual Usuario Usuario { get; set; }
    }
}
