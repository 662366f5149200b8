/*
 * Matches every pre-proposal through an always-true predicate and maps to the Todas search filter.
 * Any narrowing comes from the calls chained onto it by its caller.
 */
using System;

namespace ParceiroRural.Domain.Dashboard.PrePropostasDoLojista.Geral
{
    public sealed class FiltroTodas : FiltroDePrePropostaDoLojista
    {
        public override FiltroDePesquisaDaPrePropostaDoLojista Filtro()
        {
            return FiltroDePesquisaDaPrePropostaDoLojista.Todas;
        }

        public override System.Linq.Expressions.Expression<Func<Domain.Lojistas.PrePropostaDoLojista, bool>> Predicate()
        {
            return q => true;
        }
    }
}
