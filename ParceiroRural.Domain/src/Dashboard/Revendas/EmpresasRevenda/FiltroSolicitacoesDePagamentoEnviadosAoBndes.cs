/*
 * Counts uncancelled resale requests whose proposal sits in the second BNDES analysis at GOP,
 * either in that status itself or in its adjustment-request status.
 */
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Revendas;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Revendas.EmpresasRevenda
{
    internal sealed class FiltroSolicitacoesDePagamentoEnviadosAoBndes : FiltroDeRevenda
    {
        public override FiltroDePesquisaDeRevenda Filtro()
        {
            return FiltroDePesquisaDeRevenda.SolicitacaoDePagementoEnviadosAoBndes;
        }

        public override Expression<Func<Revenda, bool>> Predicate()
        {
            // The initial capacity of 2 matches the two statuses added. The predicate accepts a
            // status equal to either one.
            var statusDeAnalise = new List<StatusDaProposta>(2) { StatusDaProposta.BndesSegundaAnaliseNaGop, StatusDaProposta.BndesSegundaAnaliseNaGopSolicitacaoDeAjuste };
            
            return r => r.DataDeCancelamento == null && r.Proposta != null && statusDeAnalise.Contains(r.Proposta.Status);
        }
    }
}
