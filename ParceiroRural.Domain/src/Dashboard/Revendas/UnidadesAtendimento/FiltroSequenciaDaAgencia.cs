/*
 * Uses the same enum value as the general agency-sequence filter but matches more. It accepts
 * uncancelled requests sent to the agency with no proposal yet, or any request whose proposal
 * status is in the Edicao group.
 */
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Revendas;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Revendas.UnidadesAtendimento
{
    internal sealed class FiltroSequenciaDaAgencia : FiltroDeRevenda
    {
        public override FiltroDePesquisaDeRevenda Filtro()
        {
            return FiltroDePesquisaDeRevenda.AguardadndoSequenciaDaAgencia;
        }

        public override Expression<Func<Revenda, bool>> Predicate()
        {
            var statuses = StatusDaPropostaAgrupado.Edicao;

            // The second branch has no DataDeCancelamento test, so a cancelled request whose
            // proposal is in an Edicao status still matches.
            return r => (r.Proposta == null && r.DataDeCancelamento == null && r.DataDeEnvioParaAgencia != null) ||
            (r.Proposta != null && statuses.Contains(r.Proposta.Status));
        }
    }
}
