/*
 * Sends a proposal back from coordinator review to the Sureg analysis and keeps a versioned
 * snapshot of that analysis. Devolver loads the AnaliseSureg by proposal id, then inside one
 * TransactionScope Versionar copies the analysis and its attachment reviews into a
 * HistoricoAnaliseSureg, deletes reviews of attachments no longer on the proposal, links the
 * latest payment-capacity history and resets the analysis for a new version. MudarStatus then
 * points the coordinator analysis at the snapshot, sets the returned status and releases the
 * checkout. Versionar must run first because MudarStatus needs the snapshot it returns.
 */
using IronBug.Helpers;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq;
using System.Transactions;

namespace ParceiroRural.Domain.AnalisesCoordenador
{
    internal sealed class DevolucaoParaSureg : IDevolucaoParaSureg
    {
        private readonly IParceiroRuralContext _context;
        private AnaliseSureg _analiseSureg;
        /// <summary>
        /// Captured when the instance is built, so DataDevolvidoSureg records construction time,
        /// while DataCriacao in Versionar takes its own DateTime.Now.
        /// </summary>
        private readonly DateTime _data = DateTime.Now;

        public DevolucaoParaSureg(IParceiroRuralContext context)
        {
            _context = context;
        }

        public void Devolver(int id)
        {
            // Loaded before the transaction starts; First throws if the proposal has no Sureg
            // analysis.
            _analiseSureg = _context.AnalisesSureg.First(q => q.IdProposta == id);
            // Complete is reached only when both steps succeed; an exception leaves the scope
            // uncompleted, so disposing it rolls back every save made inside.
            using (var transaction = new TransactionScope())
            {
                var historicoAnaliseSureg = Versionar();
                MudarStatus(historicoAnaliseSureg);

                transaction.Complete();
            }
        }

        private HistoricoAnaliseSureg Versionar()
        {
            // The snapshot keeps the current version number before it is incremented below, and
            // turns null texts into empty strings; the analysis key is its IdProposta.
            var historicoAnaliseSureg = new HistoricoAnaliseSureg()
            {
                IdAnaliseSureg = _analiseSureg.IdProposta,
                DataCriacao = _analiseSureg.DataCriacao,
                IdHistoricoProposta = _analiseSureg.IdHistoricoProposta,
                IdHistoricoAnaliseTecnica = _analiseSureg.IdHistoricoAnaliseTecnica,
                Versao = _analiseSureg.Versao,
                Observacao = _analiseSureg.Observacao ?? string.Empty,
                ObservacaoParaOTecnico = _analiseSureg.ObservacaoParaOTecnico ?? string.Empty,
                NomeColaborador = _analiseSureg.Colaborador.Usuario.Nome ?? string.Empty,
                DataEnviadoParaRegularizacaoDeAnexo = _analiseSureg.DataEnviadoParaRegularizacaoDeAnexo,
                DataDevolvidoDaRegularizacaoDeAnexo = _analiseSureg.DataDevolvidoDaRegularizacaoDeAnexo,
            };

            // Copies every attachment review, including those deleted just below, so the history
            // still shows them.
            historicoAnaliseSureg.HistoricosAnaliseSuregAnexo.AddRange(_analiseSureg.AnalisesSuregAnexo.Select(q => new HistoricoAnaliseSuregAnexo()
            {
                IdAnexo = q.IdAnexo,
                Motivo = q.Motivo ?? string.Empty,
                Justificativa = q.Justificativa ?? string.Empty,
                Status = q.Status,
            }));

            // Ids of the attachments the proposal has now; the query is evaluated inside the Where
            // that follows.
            var idsAnexosSureg = _analiseSureg.Proposta.Anexos().Select(q => q.Id);

            // Reviews whose attachment is no longer on the proposal, e.g. a review of attachment 7
            // when the proposal keeps only 3 and 5.
            var anexos = _analiseSureg.AnalisesSuregAnexo.Where(q => idsAnexosSureg.Contains(q.IdAnexo) == false).ToList();
            if (anexos.Any())
            {
                // Reason links are removed alongside their parent reviews so no link row is left
                // pointing at a deleted review.
                if(anexos.Any(q => q.AnalisesSuregAnexoMotivoAnexo.Any()))
                {
                    _context.AnalisesSuregAnexoMotivoAnexo.RemoveRange(anexos.SelectMany(q => q.AnalisesSuregAnexoMotivoAnexo));
                }

                _context.AnalisesSuregAnexo.RemoveRange(anexos);
            }

            _context.HistoricosAnaliseSureg.Add(historicoAnaliseSureg);

            // Takes the highest-Versao payment-capacity history of this same analysis, if any, and
            // ties it to the new snapshot.
            var historicoCapacidadePagamento = _context.AnalisesSureg.FirstOrDefault(q => q.IdProposta == _analiseSureg.IdProposta)?.HistoricosDaCapacidadeDePagamento.OrderByDescending(q => q.Versao).FirstOrDefault();
            if (historicoCapacidadePagamento != null)
            {
                historicoCapacidadePagamento.IdHistoricoAnaliseSureg = historicoAnaliseSureg.Id;
                _context.SaveChanges();
            }

            // Opens the next round: version goes up by one, creation date is renewed, and the
            // history links and both observations are cleared to null.
            _analiseSureg.Versao += 1;
            _analiseSureg.DataCriacao = DateTime.Now;
            _analiseSureg.IdHistoricoProposta = null;
            _analiseSureg.IdHistoricoAnaliseTecnica = null;
            _analiseSureg.Observacao = null;
            _analiseSureg.ObservacaoParaOTecnico = null;

            return historicoAnaliseSureg;
        }

        private void MudarStatus(HistoricoAnaliseSureg historico)
        {
            // Assumes the analysis has a coordinator analysis; it records which snapshot the
            // return produced and when.
            _analiseSureg.AnaliseCoordenador.IdHistoricoAnaliseSureg = historico.Id;
            _analiseSureg.AnaliseCoordenador.DataDevolvidoSureg = _data;

            _analiseSureg.Proposta.Status = StatusDaProposta.AnaliseSuregDevolvidoPeloCoordenador;
            _analiseSureg.Proposta.LiberarCheckout();
            // This save persists the snapshot, the deletions, the version reset, the new status
            // and the checkout release together.
            _context.SaveChanges();
        }
    }
}
