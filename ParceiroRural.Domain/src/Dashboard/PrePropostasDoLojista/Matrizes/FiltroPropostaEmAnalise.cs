/*
 * Matches pre-proposals whose status is exactly Matriz and maps to PropostaEmAnalise. Unlike the
 * general filter of the same name, it leaves out pre-proposals the agency sent back.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Lojistas.Enums;

namespace ParceiroRural.Domain.Dashboard.PrePropostasDoLojista.Matrizes
{
    internal sealed class FiltroPropostaEmAnalise : FiltroDePrePropostaDoLojista
    {
        public override Expression<Func<PrePropostaDoLojista, bool>> Predicate()
        {
            var statuses = new[]
            {
                StatusDaPrePropostaDoLojista.Matriz,
            };
            return q => statuses.Contains(q.Status);
        }

        public override FiltroDePesquisaDaPrePropostaDoLojista Filtro()
        {
            return FiltroDePesquisaDaPrePropostaDoLojista.PropostaEmAnalise;
        }
    }
}
