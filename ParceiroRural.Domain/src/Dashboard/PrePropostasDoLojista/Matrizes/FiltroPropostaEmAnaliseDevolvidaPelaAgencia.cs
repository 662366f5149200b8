/*
 * Matches pre-proposals in the MatrizDevolvidoPelaAgencia status and maps to the
 * PropostaEmAnaliseDevolvidaPelaAgencia search filter. It complements the matriz-only analysis
 * filter, which excludes these.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Lojistas.Enums;

namespace ParceiroRural.Domain.Dashboard.PrePropostasDoLojista.Matrizes
{
    internal sealed class FiltroPropostaEmAnaliseDevolvidaPelaAgencia : FiltroDePrePropostaDoLojista
    {
        public override Expression<Func<PrePropostaDoLojista, bool>> Predicate()
        {
            var statuses = new[]
            {
                StatusDaPrePropostaDoLojista.MatrizDevolvidoPelaAgencia,
            };
            // Cancellation and the linked proposal are not checked, only the pre-proposal's own
            // status.
            return q => statuses.Contains(q.Status);
        }

        public override FiltroDePesquisaDaPrePropostaDoLojista Filtro()
        {
            return FiltroDePesquisaDaPrePropostaDoLojista.PropostaEmAnaliseDevolvidaPelaAgencia;
        }
    }
}
