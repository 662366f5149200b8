/*
 * Returns a proposal for editing. Devolver loads the proposal and the acting user and runs the
 * PodeDevolverParaAgencia rules, throwing if they fail. Then, inside one TransactionScope, it
 * snapshots the current proposal into a HistoricoDaProposta, moves the proposal to a new version
 * with its review data cleared, and links the technical analysis and payment-capacity records to
 * that snapshot. Per-call state lives in instance fields that Devolver fills, so the private steps
 * only work after it and in the order it calls them.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations;
using System;
using System.Linq;
using System.Transactions;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas
{
    internal sealed class DevolvedorParaAgencia : IDevolvedorParaAgencia
    {
        private readonly IParceiroRuralContext _context;
        private readonly IListadorDeAnexos _listadorDeAnexos;

        private readonly IListadorDeAnexosNecessarios _listadorDeAnexosNecessarios;

        /// <summary>
        /// Taken once at construction, so every timestamp written by a call on this instance,
        /// including DataCriacao and the Historico entry, is the same moment.
        /// </summary>
        private readonly DateTime _data;
        private Proposta _proposta;
        private Usuario _usuario;
        private HistoricoDaProposta _historicoDaProposta;
        private AcaoDaProposta _acaoDaProposta;
        public DevolvedorParaAgencia(IParceiroRuralContext context, IListadorDeAnexos listadorDeAnexos, IListadorDeAnexosNecessarios listadorDeAnexosNecessarios)
        {
            _context = context;
            _listadorDeAnexos = listadorDeAnexos;
            _listadorDeAnexosNecessarios = listadorDeAnexosNecessarios;
            _data = DateTime.Now;

        }

        /// <summary>
        /// Callers may pass another action; it is only stored on the Historico row, and the rest of
        /// the flow does not change.
        /// </summary>
        public void Devolver(int idProposta, int idUsuario, AcaoDaProposta acaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaOCriador)
        {
            _acaoDaProposta = acaoDaProposta;

            // First throws if either id has no match, before any validation or write happens.
            _proposta = _context.Propostas.First(q => q.Id == idProposta);
            _usuario = _context.Usuarios.First(q => q.Id == idUsuario);

            Validar();

            // Every SaveChanges inside the scope, including the ones in CriarHistoricoDaProposta,
            // commits or rolls back together; without Complete the scope discards them all.
            using (var scope = new TransactionScope())
            {
                // Must run first, because both linking steps read _historicoDaProposta.Id, which
                // the save inside it assigns.
                CriarHistoricoDaProposta();
                VincularHistoricoNaAnaliseTecnica();
                VincularHistoricoNaCapacidadeDePagamento();
                _context.SaveChanges();
                scope.Complete();
            }


        }

        /// <summary>
        /// Copies the proposal's current values before any of them change; for example, a proposal
        /// at Versao 3 yields a snapshot with Versao 3 while the proposal itself moves to 4.
        /// </summary>
        private void CriarHistoricoDaProposta()
        {
            _historicoDaProposta = new HistoricoDaProposta()
            {
                DataEnviadoAnalisaTecnica = _proposta.DataEnviadoAnalisaTecnica,
                DescricaoTipoCultura = _proposta.TipoDeCultura?.Descricao ?? _proposta.TipoDeSubcultura?.Descricao ?? "",
                DescricaoTipoEmprestimo = _proposta.TipoDeEmprestimo.Descricao,
                IdProposta = _proposta.Id,
                JustificativaSerasa = _proposta.JustificativaSerasa,
                QuantidadeUnidadeMedida = _proposta.QuantidadeUnidadeMedida,
                TemOcorrenciaSerasa = _proposta.TemOcorrenciaSerasa,
                Valor = _proposta.Valor,
                Versao = _proposta.Versao,
                DataCriacao = _proposta.DataCriacao,
                Parecer = _proposta.Parecer,
                HistoricosDaPropostaAnexo = _proposta.PropostaAnexos.Select(propostaAnexo =>
                    new HistoricoDaPropostaAnexo()
                    {
                        IdAnexo = propostaAnexo.IdAnexo
                    }).ToList(),
            };

            if (_proposta.Garantias.Any())
            {
                _historicoDaProposta.HistoricoDasGarantias = _proposta.Garantias.Select(g => new HistoricoDaGarantia()
                {
                    DescricaoTipoGarantia = g.TipoDeGarantia.Descricao,
                    Grau = g.Grau,
                    JustificativaGrau = g.JustificativaGrau,
                }).ToList();
            }

            _context.HistoricosDaProposta.Add(_historicoDaProposta);
            // Saved here so the snapshot gets its generated Id before the payment-capacity history
            // and the later linking steps reference it.
            _context.SaveChanges();




            // Only the entry with the highest Versao is relinked; older entries keep their
            // existing link.
            var historicoDaCapagInicial =
                _proposta.HistoricosDaCapacidadeDePagamento.OrderByDescending(q => q.Versao).FirstOrDefault();

            if (historicoDaCapagInicial != null)
            {
                historicoDaCapagInicial.IdHistoricoProposta = _historicoDaProposta.Id;
                _context.SaveChanges();
            }


            _proposta.DataCriacao = _data;

            // If neither check matches, Status is left as it was, but the version still advances.
            if (_proposta.EstaEmAnaliseTecnica())
            {
                _proposta.Status = StatusDaProposta.EdicaoDevolvidoPeloTecnico;
            }
            else if (_proposta.EstaEmAnaliseSureg())
            {
                _proposta.Status = StatusDaProposta.EdicaoDevolvidoPelaSureg;
            }

            _context.Historicos.Add(new Historico()
            {
                IdProposta = _proposta.Id,
                Data = _data,
                IdUsuario = _usuario.Id,
                AcaoDaProposta = _acaoDaProposta
            });

            _proposta.Versao++;

            // Cleared so the new version starts with no send dates and no opinion; the old values
            // survive only in the snapshot.
            _proposta.DataEnviadoAnalisaTecnica = null;
            _proposta.DataEnviadoSureg = null;
            _proposta.Parecer = null;
        }



        private void VincularHistoricoNaCapacidadeDePagamento()
        {
            // Links only while the payment-capacity record has no history entries, so a record
            // that already has history keeps its current link.
            if (_proposta.CapacidadeDePagamento == null || _proposta.CapacidadeDePagamento.HistoricosDaCapacidadeDePagamento.Any())
            {
                return;
            }

            _proposta.CapacidadeDePagamento.IdHistoricoProposta = _historicoDaProposta.Id;
        }

        private void VincularHistoricoNaAnaliseTecnica()
        {
            var analiseTecnica = _proposta.AnaliseTecnica;

            // An analysis that is already linked is left untouched, together with its history
            // entries.
            if (analiseTecnica == null || analiseTecnica.IdHistoricoProposta.HasValue)
            {
                return;
            }

            analiseTecnica.IdHistoricoProposta = _historicoDaProposta.Id;

            // Only entries without a link take the new snapshot Id, so earlier entries keep the
            // link they already had.
            analiseTecnica.HistoricosDaDaAnaliseTecnica.Where(h => !h.IdHistoricoProposta.HasValue)
                .ToList().ForEach(h => h.IdHistoricoProposta = _historicoDaProposta.Id);
        }


        private void Validar()
        {
            var validacao = new PodeDevolverParaAgencia(_proposta, _usuario, _listadorDeAnexos, _listadorDeAnexosNecessarios)
                .ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                // The rules stop at the first error, so the message holds only the first failing
                // rule.
                throw new Exception(validacao.Message);
            }
        }

    }
}
