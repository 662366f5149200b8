/*
 * Counts uncancelled resale requests whose proposal status is in the AguardandoLiberacaoDoKit
 * group. FiltroAguardandoAnalise adds the same group, so every request counted here is also
 * counted there.
 */
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Revendas;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Revendas.EmpresasRevenda
{
    internal sealed class FiltroAguardandoAnaliseDaGop : FiltroDeRevenda
    {
        public override FiltroDePesquisaDeRevenda Filtro()
        {
            return FiltroDePesquisaDeRevenda.AguardandoAnaliseDaGop;
        }

        public override Expression<Func<Revenda, bool>> Predicate()
        {
            var statuses = StatusDaPropostaAgrupado.AguardandoLiberacaoDoKit;

            // Requests with no proposal fail the null check before the status is read.
            return r => r.DataDeCancelamento == null && r.Proposta != null && statuses.Contains(r.Proposta.Status);
        }
    }
}
