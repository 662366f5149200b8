/*
 * Selects pre-proposals whose linked proposal is in either of the two GOP analysis statuses and
 * maps to PropostaEmAnaliseNaGop. Cancelled pre-proposals are not excluded.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Propostas.Enums;

namespace ParceiroRural.Domain.Dashboard.PrePropostasDoLojista.Geral
{
    internal sealed class FiltroPropostaEmAnaliseNaGop : FiltroDePrePropostaDoLojista
    {
        public override Expression<Func<PrePropostaDoLojista, bool>> Predicate()
        {
            var statuses = new[]
            {
                StatusDaProposta.BndesPrimeiraAnaliseNaGop,
                StatusDaProposta.BndesSegundaAnaliseNaGop,
            };
            // A pre-proposal with no proposal never matches, because of the null test.
            return q => q.Proposta != null && statuses.Contains(q.Proposta.Status);
        }

        public override FiltroDePesquisaDaPrePropostaDoLojista Filtro()
        {
            return FiltroDePesquisaDaPrePropostaDoLojista.PropostaEmAnaliseNaGop;
        }
    }
}
