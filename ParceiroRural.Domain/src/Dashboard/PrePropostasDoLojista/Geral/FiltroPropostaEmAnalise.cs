/*
 * Selects pre-proposals whose own status is Matriz or MatrizDevolvidoPelaAgencia and maps to the
 * PropostaEmAnalise search filter. It does not check cancellation or the linked proposal.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Lojistas.Enums;

namespace ParceiroRural.Domain.Dashboard.PrePropostasDoLojista.Geral
{
    internal sealed class FiltroPropostaEmAnalise : FiltroDePrePropostaDoLojista
    {
        public override Expression<Func<PrePropostaDoLojista, bool>> Predicate()
        {
            // The captured array turns the membership test into Contains, so adding a status here
            // widens the match.
            var statuses = new[]
            {
                StatusDaPrePropostaDoLojista.Matriz,
                StatusDaPrePropostaDoLojista.MatrizDevolvidoPelaAgencia,
            };
            return q => statuses.Contains(q.Status);
        }

        public override FiltroDePesquisaDaPrePropostaDoLojista Filtro()
        {
            return FiltroDePesquisaDaPrePropostaDoLojista.PropostaEmAnalise;
        }
    }
}
