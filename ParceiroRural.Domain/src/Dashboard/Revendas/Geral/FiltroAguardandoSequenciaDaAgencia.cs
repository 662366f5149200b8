/*
 * Counts resale requests that were sent to the agency but still have no proposal and are not
 * cancelled.
 */
using ParceiroRural.Domain.Revendas;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Revendas.Geral
{
    public sealed class FiltroAguardandoSequenciaDaAgencia : FiltroDeRevenda
    {
        public override FiltroDePesquisaDeRevenda Filtro()
        {
            return FiltroDePesquisaDeRevenda.AguardadndoSequenciaDaAgencia;
        }

        public override Expression<Func<Revenda, bool>> Predicate()
        {
            return r => r.Proposta == null && r.DataDeCancelamento == null &&
                r.DataDeEnvioParaAgencia != null;
        }
    }
}
