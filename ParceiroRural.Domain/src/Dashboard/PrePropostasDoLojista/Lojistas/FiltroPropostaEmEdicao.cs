/*
 * Matches pre-proposals in the Filial status and maps to the PropostaEmEdicao search filter.
 */
using System;
using System.Linq.Expressions;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Lojistas.Enums;

namespace ParceiroRural.Domain.Dashboard.PrePropostasDoLojista.Lojistas
{
    internal sealed class FiltroPropostaEmEdicao : FiltroDePrePropostaDoLojista
    {
        public override FiltroDePesquisaDaPrePropostaDoLojista Filtro()
        {
            return FiltroDePesquisaDaPrePropostaDoLojista.PropostaEmEdicao;
        }

        public override Expression<Func<PrePropostaDoLojista, bool>> Predicate()
        {
            // A pre-proposal that is still in Filial but carries a cancellation date is left out.
            return q => q.Status == StatusDaPrePropostaDoLojista.Filial && q.DataDeCancelamento == null;
        }
    }
}
