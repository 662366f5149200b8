/*
 * Keeps only the proposals rejected within a configured number of days. The limit is read once
 * from configuration and used in both the predicate and the label.
 */
using LinqKit;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Data.Entity;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.CriadorProposta
{
    internal sealed class FiltroPropostaReprovadaUltimosDias : FiltroPropostaReprovada
    {
        private readonly int _quantidadeDiasPropostaReprovada;

        public FiltroPropostaReprovadaUltimosDias(IConfiguracoes configuracoes)
        {
            _quantidadeDiasPropostaReprovada = configuracoes.QuantidadeDiasPropostaReprovada;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // The date is taken when Predicate is called. A predicate kept past midnight therefore
            // still compares against the earlier day.
            var hoje = DateTime.Today;

            // LinqKit's And joins the base status test with the day check. With a limit of 30, a
            // proposal rejected 30 days ago gives DiffDays 30 and passes, while one rejected 31
            // days ago fails.
            return base.Predicate().And(p => DbFunctions.DiffDays(p.DataReprovado.Value, hoje) <= _quantidadeDiasPropostaReprovada);
        }

        public override string Texto()
        {
            return $"Propostas de crédito reprovadas nos últimos {_quantidadeDiasPropostaReprovada} dias";
        }
    }
}
