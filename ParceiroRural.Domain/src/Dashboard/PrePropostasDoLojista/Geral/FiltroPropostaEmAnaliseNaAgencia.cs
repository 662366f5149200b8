/*
 * Matches pre-proposals waiting at the agency before a proposal exists, or whose proposal has a
 * status in the Edicao group, and maps to PropostaEmAnaliseNaAgencia.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Lojistas.Enums;
using ParceiroRural.Domain.Propostas.Enums;

namespace ParceiroRural.Domain.Dashboard.PrePropostasDoLojista.Geral
{
    internal sealed class FiltroPropostaEmAnaliseNaAgencia : FiltroDePrePropostaDoLojista
    {
        public override Expression<Func<PrePropostaDoLojista, bool>> Predicate()
        {
            var statuses = StatusDaPropostaAgrupado.Edicao;
            // && binds tighter than ||, so this reads as (Agencia status, no proposal, not
            // cancelled) or (proposal in an Edicao status). The second branch ignores both the
            // pre-proposal status and cancellation.
            return q => q.Status == StatusDaPrePropostaDoLojista.Agencia
                && q.Proposta == null
                && q.DataDeCancelamento == null
                || q.Proposta != null && statuses.Contains(q.Proposta.Status);
        }

        public override FiltroDePesquisaDaPrePropostaDoLojista Filtro()
        {
            return FiltroDePesquisaDaPrePropostaDoLojista.PropostaEmAnaliseNaAgencia;
        }
    }
}
