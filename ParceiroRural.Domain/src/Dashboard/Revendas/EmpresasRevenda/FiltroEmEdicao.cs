/*
 * Counts resale requests still being edited: not cancelled and not yet sent to the agency. It
 * matches whether or not a proposal exists.
 */
using ParceiroRural.Domain.Revendas;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Revendas.EmpresasRevenda
{
    internal class FiltroEmEdicao : FiltroDeRevenda
    {
        public override FiltroDePesquisaDeRevenda Filtro()
        {
            return FiltroDePesquisaDeRevenda.PropostaEmEdicao;
        }

        public override Expression<Func<Revenda, bool>> Predicate()
        {
            return q => q.DataDeCancelamento == null && q.DataDeEnvioParaAgencia == null;
        }
    }
}
