/*
 * Counts resale requests whose proposal reached PreFormalisticaFinalizada and was created within
 * the last 30 days.
 */
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Revendas;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Revendas.EmpresasRevenda
{
    internal sealed class FiltroFinalizadosNosUltimos30Dias : FiltroDeRevenda
    {
        private const int DiasParaFinalizacao = 30;

        public override FiltroDePesquisaDeRevenda Filtro()
        {
            return FiltroDePesquisaDeRevenda.FinalizadosNosUltimos30Dias;
        }

        public override Expression<Func<Revenda, bool>> Predicate()
        {
            // The cutoff is fixed when Predicate runs: midnight today minus 30 days. For example,
            // on day D it keeps proposals whose DataCriacao is at or after day D−30 at 00:00. The
            // window is measured on the creation date, not on any date of finalization.
            var hoje = DateTime.Today;
            var ultimosDias = hoje.AddDays(-DiasParaFinalizacao);

            return r => r.Proposta != null && r.Proposta.Status == StatusDaProposta.PreFormalisticaFinalizada && r.Proposta.DataCriacao >= ultimosDias;
        }
    }
}
