/*
 * Narrows the cancelled-proposal filter to proposals cancelled within a configured number of days.
 * It keeps the parent's search option and replaces the display text.
 */
using System;
using System.Linq.Expressions;
using LinqKit;
using ParceiroRural.Domain.Configuracoes;
using System.Data.Entity;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal sealed class FiltroPropostaCanceladaUltimosDias : FiltroPropostaCancelada
    {
        private readonly int _quantidadeDiasPropostaCancelada;

        public FiltroPropostaCanceladaUltimosDias(IConfiguracoes configuracoes)
        {
            _quantidadeDiasPropostaCancelada = configuracoes.QuantidadeDiasPropostaCancelada;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // Today is read once per Predicate call and captured, so a built expression keeps that
            // date. For example, with a limit of 7 days, a proposal cancelled 3 days before hoje
            // matches and one cancelled 10 days before does not.
            var hoje = DateTime.Today;

            // LinqKit's PredicateBuilder.And joins the parent's Cancelado check with the
            // DbFunctions.DiffDays test, which Entity Framework translates into the query.
            return PredicateBuilder.And(base.Predicate(),
                p => DbFunctions.DiffDays(p.DataCancelado.Value, hoje) <= _quantidadeDiasPropostaCancelada);
        }

        public override string Texto()
        {
            return $"Propostas canceladas nos últimos {_quantidadeDiasPropostaCancelada} dias";
        }
    }
}
