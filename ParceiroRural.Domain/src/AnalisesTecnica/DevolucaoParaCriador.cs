/*
 * Sends a proposal back to its creator. Devolver stores the proposal in a field, snapshots its
 * current state into a HistoricoDaProposta, and resets it for a new editing round. It then emails
 * the collaborator's user. The snapshot and reset run inside one TransactionScope, so they are
 * committed together or rolled back together. The email goes out only after that scope has been
 * disposed, and it is skipped if Versionar throws. Versionar and Notificar both read _proposta, so
 * Devolver must set it before calling them.
 */
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Historicos;

namespace ParceiroRural.Domain.AnalisesTecnica
{
    internal sealed class DevolucaoParaCriador : IDevolucaoParaCriador
    {
        private readonly IParceiroRuralContext _context;
        private readonly IEnviadorDeEmail _enviadorDeEmail;
        private Proposta _proposta;

        public DevolucaoParaCriador(IParceiroRuralContext context, IEnviadorDeEmail enviadorDeEmail)
        {
            _context = context;
            _enviadorDeEmail = enviadorDeEmail;
        }

        public void Devolver(Proposta proposta)
        {
            _proposta = proposta;
            Versionar();
            Notificar();
        }

        private void Versionar()
        {
            using var transaction = new TransactionScope();

            // The snapshot keeps the pre-return values, including the current Versao and Parecer,
            // before they are changed below. The crop description falls back from TipoDeCultura to
            // TipoDeSubcultura, then to an empty string.
            var historico = new HistoricoDaProposta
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
                                HistoricosDaPropostaAnexo = new List<HistoricoDaPropostaAnexo>()
                            };

            // Only attachment ids are copied, so the history rows point at the same Anexo records
            // the proposal uses.
            foreach (var propostaAnexo in _proposta.PropostaAnexos)
                historico.HistoricosDaPropostaAnexo.Add(new HistoricoDaPropostaAnexo { IdAnexo = propostaAnexo.IdAnexo });

            // HistoricoDasGarantias is assigned only when guarantees exist; with none, the
            // property is left as the new object had it.
            if (_proposta.Garantias.Any())
            {
                historico.HistoricoDasGarantias = _proposta.Garantias.Select(q =>
                        new HistoricoDaGarantia { DescricaoTipoGarantia = q.TipoDeGarantia.Descricao, Grau = q.Grau, JustificativaGrau = q.JustificativaGrau })
                    .ToList();
            }

            _context.HistoricosDaProposta.Add(historico);
            // Saving here gives historico.Id its generated key, which the capacity-of-payment link
            // below needs.
            _context.SaveChanges();

            // Picks the capacity-of-payment history with the highest Versao (for example 3 out of
            // 1, 2 and 3) and ties it to the new snapshot; with no entries, nothing is linked.
            var ultimoHistoricoDaCapacidadePagamento = _proposta.HistoricosDaCapacidadeDePagamento.OrderByDescending(q => q.Versao).FirstOrDefault();

            if (ultimoHistoricoDaCapacidadePagamento != null)
            {
                ultimoHistoricoDaCapacidadePagamento.IdHistoricoProposta = historico.Id;
                _context.SaveChanges();
            }

            // The old creation date survives only in the snapshot; the proposal restarts its
            // dating from now.
            _proposta.DataCriacao = DateTime.Now;

            // Status changes only while the helper reports technical analysis; in any other status
            // it is left as is.
            if (PropostaHelper.EstaEmAnaliseTecnica(_proposta))
                _proposta.Status = StatusDaProposta.EdicaoDevolvidoPeloTecnico;

            // Snapshot and proposal now differ by one. A proposal at version 2 is archived as
            // version 2 and continues as version 3. Its submission dates and Parecer are cleared
            // for the next round.
            _proposta.Versao += 1;
            _proposta.DataEnviadoAnalisaTecnica = null;
            _proposta.DataEnviadoSureg = null;
            _proposta.Parecer = null;

            _context.SaveChanges();
            transaction.Complete();
        }

        private void Notificar()
        {
            // The only recipient is the user behind the proposal's Colaborador.
            _enviadorDeEmail.DevolverParaAgenciaReferenteAnaliseTecnica(_proposta, new Usuario[] { _proposta.Colaborador.Usuario });
        }
    }
}
