/*
 * Returns proposals to editing when the listing service reports their adjustment deadline as
 * overdue and flags them for automatic return. For each one it saves a HistoricoDaProposta
 * snapshot of the current version and links that snapshot to the proposal's technical analysis and
 * payment-capacity records when they are not linked yet. It then resets the proposal to a new
 * version in the returned-by-Sureg editing status. The work runs inside one TransactionScope. The
 * intermediate saves give the snapshot its Id before the link methods use it, and they roll back
 * too if Complete is never reached.
 */
using System.Linq;
using System.Transactions;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using Serilog;

namespace ParceiroRural.Domain.Crons
{
    internal sealed class CronVerificadorDePropostasComPrazoDeAguardandoAjusteUltrapassado
        : ICronVerificadorDePropostasComPrazoDeAguardandoAjusteUltrapassado
    {
        private readonly IParceiroRuralContext _context;
        private readonly IListadorDePendenciasDeAjustesVencidos _listador;
        /// <summary>
        /// One timestamp per instance, used both as the proposal's new DataCriacao and as the
        /// Historico date.
        /// </summary>
        private readonly System.DateTime _data;
        private readonly int _idUsuario;

        public CronVerificadorDePropostasComPrazoDeAguardandoAjusteUltrapassado(
            IParceiroRuralContext context, IListadorDePendenciasDeAjustesVencidos listador,
            IConfiguracoes configuracoes)
        {
            _context = context;
            _listador = listador;
            _data = System.DateTime.Now;
            _idUsuario = configuracoes.IdUsuarioDaAutomacao;
        }

        public void Verificar()
        {
            // Only entries marked for automatic return are kept; their Id values are matched
            // against proposal ids in the query below.
            var idsProposta = _listador.Listar()
                .Where(q => q.DevolverAutomaticamenteParaAgencia)
                .Select(q => q.Id);

            var pendencias = _context.Propostas
                .Where(q => idsProposta.Contains(q.Id));

            Log.Information("Executando {Cron}", nameof(CronVerificadorDePropostasComPrazoDeAguardandoAjusteUltrapassado));
            // SaveChanges calls inside this scope enlist in the same ambient transaction, so
            // leaving the block without Complete discards the snapshots as well as the status
            // changes.
            using (var transacao = new TransactionScope())
            {
                foreach (var proposta in pendencias)
                {
                    // The snapshot must be created and saved first, because both link methods read
                    // its generated Id.
                    var historicoDaProposta = CriarHistoricoDaProposta(proposta);
                    VincularHistoricoNaAnaliseTecnica(proposta, historicoDaProposta);
                    VincularHistoricoNaCapacidadeDePagamento(proposta, historicoDaProposta);
                    Log.Information("A proposta {IdProposta} foi devolvida automaticamente do status {Status}", proposta.Id, proposta.Status);
                }

                _context.SaveChanges();
                transacao.Complete();
            }
        }

        private HistoricoDaProposta CriarHistoricoDaProposta(
            Proposta proposta)
        {
            // Falls back from the proposal's culture to the parent culture of its subculture, and
            // then to an empty string when neither is set.
            var descricaoTipoCultura = proposta.TipoDeCultura?.Descricao ?? proposta.TipoDeSubcultura?.TipoDeCultura.Descricao ?? string.Empty;

            //Historico da proposta
            var novoHistorico = new HistoricoDaProposta
            {
                DataEnviadoAnalisaTecnica = proposta.DataEnviadoAnalisaTecnica,
                DescricaoTipoCultura = descricaoTipoCultura,
                DescricaoTipoEmprestimo = proposta.TipoDeEmprestimo.Descricao,
                IdProposta = proposta.Id,
                JustificativaSerasa = proposta.JustificativaSerasa,
                QuantidadeUnidadeMedida = proposta.QuantidadeUnidadeMedida,
                TemOcorrenciaSerasa = proposta.TemOcorrenciaSerasa,
                Valor = proposta.Valor,
                Versao = proposta.Versao,
                DataCriacao = proposta.DataCriacao,
                Parecer = proposta.Parecer,
                HistoricosDaPropostaAnexo = proposta.PropostaAnexos.Select(propostaAnexo => new HistoricoDaPropostaAnexo
                {
                    IdAnexo = propostaAnexo.IdAnexo
                }).ToList()
            };

            // Guarantees are copied as plain descriptive text. When there are none, the empty set
            // from the initializer is left in place.
            if (proposta.Garantias.Any())
            {
                novoHistorico.HistoricoDasGarantias = proposta.Garantias.Select(g => new HistoricoDaGarantia
                {
                    DescricaoTipoGarantia = g.TipoDeGarantia.Descricao,
                    Grau = g.Grau,
                    JustificativaGrau = g.JustificativaGrau
                }).ToList();
            }

            _context.HistoricosDaProposta.Add(novoHistorico);
            // This save is what assigns novoHistorico.Id, which the capacity-history link below
            // and both Vincular methods need.
            _context.SaveChanges();

            //Atualizo o historico da capacidade de pagamento atual com o novo historico gerado acima
            var historicoAtual =
                proposta.HistoricosDaCapacidadeDePagamento.OrderByDescending(q => q.Versao).FirstOrDefault();

            if (historicoAtual != null)
            {
                historicoAtual.IdHistoricoProposta = novoHistorico.Id;
                _context.SaveChanges();
            }

            // The reset happens after the snapshot copied the old values, so the history keeps the
            // pre-return data. For example, a proposal at Versao 3 yields a snapshot with Versao 3
            // and then continues as Versao 4 with its analysis dates and Parecer cleared.
            proposta.DataCriacao = _data;
            proposta.Status = StatusDaProposta.EdicaoDevolvidoPelaSureg;

            _context.Historicos.Add(new Historico
            {
                IdProposta = proposta.Id,
                Data = _data,
                IdUsuario = _idUsuario,
                AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaOCriadorAutomaticamente
            });

            proposta.Versao++;
            proposta.DataEnviadoAnalisaTecnica = null;
            proposta.DataEnviadoSureg = null;
            proposta.Parecer = null;

            return novoHistorico;
        }

        /// <summary>
        /// Links the capacity record itself only when it exists and has no history entries yet;
        /// otherwise it returns without changes.
        /// </summary>
        private static void VincularHistoricoNaCapacidadeDePagamento(Proposta proposta, HistoricoDaProposta historicoDaProposta)
        {
            if (proposta.CapacidadeDePagamento == null ||
                proposta.CapacidadeDePagamento.HistoricosDaCapacidadeDePagamento.Any())
            {
                return;
            }

            proposta.CapacidadeDePagamento.IdHistoricoProposta = historicoDaProposta.Id;
        }

        /// <summary>
        /// Skips analyses that are missing or already linked. Otherwise it links the analysis and
        /// every history entry of it whose IdHistoricoProposta is null; default(int?) is null here.
        /// </summary>
        private static void VincularHistoricoNaAnaliseTecnica(Proposta proposta, HistoricoDaProposta historicoDaProposta)
        {
            var analise = proposta.AnaliseTecnica;

            if (analise == null || analise.IdHistoricoProposta.HasValue)
            {
                return;
            }

            analise.IdHistoricoProposta = historicoDaProposta.Id;
            analise.HistoricosDaDaAnaliseTecnica
                .Where(h => h.IdHistoricoProposta == default(int?))
                .ToList()
                .ForEach(h => h.IdHistoricoProposta = historicoDaProposta.Id);
        }
    }
}
