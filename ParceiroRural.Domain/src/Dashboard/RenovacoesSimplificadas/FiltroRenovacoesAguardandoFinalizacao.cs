/*
 * Counts renewals that have no linked proposal yet and were not cancelled.
 */
using System;
using System.Linq.Expressions;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.Dashboard.RenovacoesSimplificadas
{
    public sealed class FiltroRenovacoesAguardandoFinalizacao : FiltroDeRenovacaoSimplificada
    {
        /// <summary>
        /// Both fields must be null. Once a proposal is linked or a cancellation date is set, the
        /// record leaves this counter.
        /// </summary>
        public override Expression<Func<RenovacaoSimplificada, bool>> Predicate() => q => q.IdProposta == null && q.DataDeCancelamento == null;
        public override string Texto() => "Pré-proposta do app";
    }
}
