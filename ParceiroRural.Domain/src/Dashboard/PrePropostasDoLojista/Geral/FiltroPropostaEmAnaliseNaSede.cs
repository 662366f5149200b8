/*
 * Matches pre-proposals whose linked proposal has a status in the AnaliseSureg group and maps to
 * PropostaEmAnaliseNaSede. Pre-proposals without a proposal never match, and cancellation is not
 * checked.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Propostas.Enums;

namespace ParceiroRural.Domain.Dashboard.PrePropostasDoLojista.Geral
{
    internal sealed class FiltroPropostaEmAnaliseNaSede : FiltroDePrePropostaDoLojista
    {
        public override Expression<Func<PrePropostaDoLojista, bool>> Predicate()
        {
            var statuses = StatusDaPropostaAgrupado.AnaliseSureg;
            return q => q.Proposta != null && statuses.Contains(q.Proposta.Status);
        }

        public override FiltroDePesquisaDaPrePropostaDoLojista Filtro()
        {
            return FiltroDePesquisaDaPrePropostaDoLojista.PropostaEmAnaliseNaSede;
        }
    }
}
