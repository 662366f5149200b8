/*
 * Runs as a scheduled job that moves stale proposals through two stages. First it stamps an
 * inactivity date on proposals in the editing or technical-analysis status groups whose last
 * status change is old enough. Then it cancels any non-cancelled proposal whose inactivity date is
 * old enough. Both stages use one "now" captured at construction and write a Historico row under
 * the automation user for each change. Nothing is persisted until the single SaveChanges at the
 * end of Inativar.
 */
using System.Data.Entity;
using System.Linq;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas.Enums;
using Serilog;

namespace ParceiroRural.Domain.Crons
{
    public sealed class CronInativadorDePropostasSemAtividade : ICronInativadorDePropostasSemAtividade
    {
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Captured once in the constructor, so every query and stamp in a run uses the same
        /// instant; an instance kept alive between runs would keep comparing against that old time.
        /// </summary>
        private readonly System.DateTime _dataAtual;
        private readonly int _quantidadeDeDias;
        private readonly int _quantidadeDeDiasParaCancelar;
        private readonly int _idUsuarioDaAutomacao;

        public CronInativadorDePropostasSemAtividade(IParceiroRuralContext context,
            IConfiguracoes configuracoes)
        {
            _context = context;
            _dataAtual = System.DateTime.Now;
            configuracoes.UsarCache();
            _quantidadeDeDias = configuracoes.QuantidadeDiasPropostaComoInativa;
            _quantidadeDeDiasParaCancelar =
                configuracoes.QuantidadeDeDiasParaParaDeExibirPropostaInativa;
            _idUsuarioDaAutomacao = configuracoes.IdUsuarioDaAutomacao;
        }

        public void Inativar()
        {
            Log.Information("Executando {Cron}", nameof(CronInativadorDePropostasSemAtividade));
            InativarPropostas();
            CancelarPropostas();
            // One save covers both stages. The cancellation query reads the database, where dates
            // set by InativarPropostas are not yet saved, so a proposal inactivated in this run is
            // only considered for cancellation in a later run.
            _context.SaveChanges();
        }

        private void InativarPropostas()
        {
            // The combined status set is sent to the database as an IN list through the Contains
            // call below.
            var statuses = StatusDaPropostaAgrupado.Edicao
                .Union(StatusDaPropostaAgrupado.AnaliseTecnica);

            // DiffDays counts calendar-day boundaries, not full 24-hour periods. For example, a
            // last status at 23:00 on one day and a run at 01:00 the next gives 1. Proposals that
            // already have an inactivity date are excluded, so each one is inactivated at most
            // once.
            foreach (var proposta in _context.Propostas
                      .Where(q => q.DataDeInatividade == null
                            && q.DataDoUltimoStatus != null
                            && DbFunctions.DiffDays(q.DataDoUltimoStatus.Value, _dataAtual) >= _quantidadeDeDias
                            && statuses.Contains(q.Status)))
            {
                proposta.DataDeInatividade = _dataAtual;

                _context.Historicos.Add(new Historico
                {
                    IdProposta = proposta.Id,
                    Data = System.DateTime.Now,
                    IdUsuario = _idUsuarioDaAutomacao,
                    AcaoDaProposta = AcaoDaProposta.PropostaEnviadaParaInatividade
                });

                Log.Information("A proposta {IdProposta} foi inativada automaticamente", proposta.Id);
            }
        }

        private void CancelarPropostas()
        {
            // The status group is not checked here, so any inactive proposal that is not already
            // cancelled qualifies once DiffDays from its inactivity date reaches the configured
            // count.
            foreach (var proposta in _context.Propostas.Where(q => q.Status != StatusDaProposta.Cancelado
                                                      && q.DataDeInatividade != null
                                                      && DbFunctions.DiffDays(q.DataDeInatividade.Value, _dataAtual) >= _quantidadeDeDiasParaCancelar))
            {
                proposta.Status = StatusDaProposta.Cancelado;
                proposta.DataCancelado = _dataAtual;

                _context.Historicos.Add(new Historico
                {
                    IdProposta = proposta.Id,
                    Data = System.DateTime.Now,
                    IdUsuario = _idUsuarioDaAutomacao,
                    AcaoDaProposta = AcaoDaProposta.PropostaCancelada
                });

                Log.Information("A proposta {IdProposta} foi cancelada automaticamente", proposta.Id);
            }
        }
    }
}
