/*
 * Matches pre-proposals in the FilialDevolvidoPelaMatriz status and maps to the
 * PropostaEmEdicaoDevolvidoPelaMatriz search filter.
 */
using System;
using System.Linq.Expressions;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Lojistas.Enums;

namespace ParceiroRural.Domain.Dashboard.PrePropostasDoLojista.Lojistas
{
    internal sealed class FiltroPropostaEmEdicaoDevolvidoPelaMatriz : FiltroDePrePropostaDoLojista
    {
        public override FiltroDePesquisaDaPrePropostaDoLojista Filtro()
        {
            return FiltroDePesquisaDaPrePropostaDoLojista.PropostaEmEdicaoDevolvidoPelaMatriz;
        }

        public override Expression<Func<PrePropostaDoLojista, bool>> Predicate()
        {
            // As with the plain edition filter, pre-proposals with a cancellation date are
            // excluded.
            return q => q.Status == StatusDaPrePropostaDoLojista.FilialDevolvidoPelaMatriz && q.DataDeCancelamento == null;
        }
    }
}
