/*
 * Lists proposals whose operation was registered on or after a fixed cut-off with credit not yet
 * released, for loan types that monitor this deadline.
 */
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
        /// Registrations before this cut-off are never listed.
        /// </summary>
        private readonly DateTime _dataDeCorte = new DateTime(2021, 4, 5);

        /// <summary>
        /// Day limit taken from configuration when the filter is built.
        /// </summary>
        private readonly int _prazoParaLiberarOperacao;

        public FiltroPropostaPrazoDeLiberacao(IConfiguracoes configuracoes)
        {
            _prazoParaLiberarOperacao = configuracoes.PrazoParaLiberarOperacao;
        }

        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PrazoDeLiberacao;

        /// <summary>
        /// Each null check comes before the member it guards. The final test compares the day
        /// difference from today to the registration date with the configured limit.
        /// </summary>
        public override Expression<Func<Proposta, bool>> Predicate() => p => p.AnaliseCelulaDigitacao != null && p.AnaliseCelulaDigitacao.DataOperacaoCadastrada != null
        && p.AnaliseCelulaDigitacao.DataOperacaoCadastrada >= _dataDeCorte && p.AnaliseCelulaDigitacao.DataDaLiberacaoDeCredito == null && p.TipoDeEmprestimo.MonitorarPrazoParaLiberarOperacao
        && DbFunctions.DiffDays(DateTime.Today, p.AnaliseCelulaDigitacao.DataOperacaoCadastrada) <= _prazoParaLiberarOperacao;
    }
}
