using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using System;
using System.Data.Entity;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal sealed class FiltroPropostaPrazoDeLiberacao : FiltroDeProposta
    {
        /// <summary>
        /// Operations registered before this date are never monitored by this filter.
        /// </summary>
        private readonly DateTime _dataDeCorte = new DateTime(2021, 4, 5);

        private readonly int _prazoParaLiberarOperacao;

        public FiltroPropostaPrazoDeLiberacao(IConfiguracoes configuracoes)
        {
            _prazoParaLiberarOperacao = configuracoes.PrazoParaLiberarOperacao;
        }

        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PrazoDeLiberacao;

        /// <summary>
        /// Only unreleased operations whose loan type asks for deadline monitoring are included.
        /// DiffDays counts the days elapsed from the registration date to today, which must not
        /// exceed the release deadline.
        /// </summary>
        public override Expression<Func<Proposta, bool>> Predicate() => p => p.AnaliseCelulaDigitacao != null && p.AnaliseCelulaDigitacao.DataOperacaoCadastrada != null
        && p.AnaliseCelulaDigitacao.DataOperacaoCadastrada >= _dataDeCorte && p.AnaliseCelulaDigitacao.DataDaLiberacaoDeCredito == null && p.TipoDeEmprestimo.MonitorarPrazoParaLiberarOperacao
        && DbFunctions.DiffDays(p.AnaliseCelulaDigitacao.DataOperacaoCadastrada, DateTime.Today) <= _prazoParaLiberarOperacao;
    }
}
