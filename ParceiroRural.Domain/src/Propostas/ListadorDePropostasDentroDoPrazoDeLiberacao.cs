using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Context;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace ParceiroRural.Domain.Propostas
{
    sealed class ListadorDePropostasDentroDoPrazoDeLiberacao : IListadorDePropostasDentroDoPrazoDeLiberacao
    {
        readonly IParceiroRuralContext _context;
        readonly IConfiguracoes _configuracoes;
        readonly DateTime _dataDeCorte = new DateTime(2021, 04, 05);

        public ListadorDePropostasDentroDoPrazoDeLiberacao(IParceiroRuralContext context, IConfiguracoes configuracoes)
        {
            _context = context;
            _configuracoes = configuracoes;
        }

        /// <summary>
        /// Non-creators always get an empty list. At most 10 proposals are returned, with no
        /// ordering applied before Take.
        /// </summary>
        public IQueryable<Proposta> Listar(bool ehCriador, int[] idsDasUnidades)
        {
            if (!ehCriador)
            {
                return new List<Proposta>().AsQueryable();
            }

            // Includes operations registered on or after the cutoff date, not yet released, and
            // whose loan type monitors the release deadline. DiffDays counts from the
            // registration date to today, and the elapsed days must stay within the
            // configured alert limit.
            return _context.Propostas.AsNoTracking().Include(q => q.AnaliseCelulaDigitacao).Where(p =>
                idsDasUnidades.Contains(p.IdUnidadeAtendimento) &&
                p.AnaliseCelulaDigitacao != null && 
                p.AnaliseCelulaDigitacao.DataOperacaoCadastrada != null &&
                p.AnaliseCelulaDigitacao.DataOperacaoCadastrada >= _dataDeCorte &&
                p.AnaliseCelulaDigitacao.DataDaLiberacaoDeCredito == null && 
                p.TipoDeEmprestimo.MonitorarPrazoParaLiberarOperacao &&
                DbFunctions.DiffDays(p.AnaliseCelulaDigitacao.DataOperacaoCadastrada, DateTime.Today) <= _configuracoes.PrazoParaAlertarSobreLiberarOperacao).Take(10);
        }
    }
}
