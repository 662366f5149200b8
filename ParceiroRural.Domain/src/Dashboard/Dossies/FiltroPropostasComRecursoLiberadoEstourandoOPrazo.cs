/*
 * Narrows the released-resource filter to proposals not in GOP analysis whose resource deadline is
 * within a configured number of days. It keeps the parent's Filtro value and marks the result as a
 * priority.
 */
using LinqKit;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Data.Entity;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Dossies
{
    // Recursos liberados com prazo próximo do estouro
    internal sealed class FiltroPropostasComRecursoLiberadoEstourandoOPrazo : FiltroPropostasComRecursoLiberado
    {
        private readonly int _quantidadeDeDias;

        public FiltroPropostasComRecursoLiberadoEstourandoOPrazo(IConfiguracoes configuracoes)
        {
            _quantidadeDeDias = configuracoes.QuantidadeDeDiasParaAlertarSobreVencimentoDoPrazoDoRecursoLiberado;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // The deadline is RecursoLiberado.Data plus Prazo days, computed in the database: with
            // Data on day 1, Prazo 30 and a limit of 7, on day 25 the difference is 6 and the
            // proposal matches; overdue ones give a negative difference and match too.
            return base.Predicate().And(p
                => p.Status != StatusDaProposta.AnaliseNaGop
                && DbFunctions.DiffDays(DateTime.Today, DbFunctions.AddDays(p.RecursoLiberado.Data, p.RecursoLiberado.Prazo)) <= _quantidadeDeDias);
        }

        public override string Texto() => "Recursos liberados com prazo próximos do vencimento";
        public override bool Prioridade() => true;
    }
}
