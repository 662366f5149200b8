/*
 * Narrows the printed-letters filter to a configured number of recent days. The count is read
 * once, at construction, and also appears in the display text.
 */
using LinqKit;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using System;
using System.Data.Entity;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.CelulaFormalizacao
{
    internal sealed class FiltroPropostaComCartaImpressasNosUltimosDias : FiltroPropostaComCartaImpressas
    {
        private readonly int _quantidadeDiasTermoDeQuitacao;

        public FiltroPropostaComCartaImpressasNosUltimosDias(IConfiguracoes configuracoes)
        {
            _quantidadeDiasTermoDeQuitacao = configuracoes.QuantidadeDiasTermoDeQuitacao;
        }

        /// <summary>
        /// Reports the printed-letters search key of the filter it narrows.
        /// </summary>
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PropostaComCartaImpressas;

        /// <summary>
        /// LinqKit's And appends the window to the base predicate, and DiffDays is evaluated in the
        /// database. With 30 days configured, a letter printed 30 days ago matches and one printed
        /// 31 days ago does not.
        /// </summary>
        public override Expression<Func<Proposta, bool>> Predicate() => base.Predicate().And(p => DbFunctions.DiffDays(p.TermoDeQuitacao.DataDeImpressao, DateTime.Today) <= _quantidadeDiasTermoDeQuitacao);

        public override string Texto() => $"cartas impressas nos últimos {_quantidadeDiasTermoDeQuitacao} dias";
    }
}
