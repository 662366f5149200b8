/*
 * Selects pre-proposals that are not cancelled and whose linked proposal has a status in the
 * KitLiberado group, and maps to the KitLiberado search filter.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Propostas.Enums;

namespace ParceiroRural.Domain.Dashboard.PrePropostasDoLojista.Geral
{
    internal sealed class FiltroPropostaComKitLiberado : FiltroDePrePropostaDoLojista
    {
        public override Expression<Func<PrePropostaDoLojista, bool>> Predicate()
        {
            var statuses = StatusDaPropostaAgrupado.KitLiberado;
            // Proposta is tested for null first, so the status is read only where a proposal
            // exists.
            return q=> q.DataDeCancelamento == null && (q.Proposta != null && statuses.Contains(q.Proposta.Status));
        }

        public override FiltroDePesquisaDaPrePropostaDoLojista Filtro()
        {
            return FiltroDePesquisaDaPrePropostaDoLojista.KitLiberado;
        }
    }
}
