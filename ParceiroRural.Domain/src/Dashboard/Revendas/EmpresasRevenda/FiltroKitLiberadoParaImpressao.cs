/*
 * Counts uncancelled resale requests that have a proposal whose status is in the KitLiberado
 * group.
 */
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Revendas;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Revendas.EmpresasRevenda
{
    internal sealed class FiltroKitLiberadoParaImpressao : FiltroDeRevenda
    {
        public override FiltroDePesquisaDeRevenda Filtro()
        {
            return FiltroDePesquisaDeRevenda.KitLiberadoParaImpressao;
        }

        public override Expression<Func<Revenda, bool>> Predicate()
        {
            var statuses = StatusDaPropostaAgrupado.KitLiberado;

            // The proposal null check comes before the status is read, so requests without a
            // proposal never match.
            return q => q.DataDeCancelamento == null && q.Proposta != null && statuses.Contains(q.Proposta.Status);
        }
    }
}
