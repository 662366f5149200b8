/*
 * Attaches a matrícula to a technical analysis. It reuses a recent row with the same office and
 * number when one exists, and carries mortgage data forward from an older matching entry. Salvar
 * loads the proposal, detaches the incoming Matricula from the link row and reads the prior
 * mortgage. Then, in one TransactionScope, it inserts the matrícula if needed and upserts the
 * link. After commit, it regenerates the SUREG analysis's beneficiary-property text. It also
 * copies the earlier mortgage, with its degrees, when the saved matrícula has none.
 */
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Hipotecas;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Transactions;

namespace ParceiroRural.Domain.AnalisesTecnica
{
    internal sealed class SalvadorDeAnaliseTecnicaMatricula : ISalvadorDeAnaliseTecnicaMatricula
    {
        private readonly IParceiroRuralContext _context;
        private readonly IGeradorDeTextoDaAnalise _geradorDeTextoDaAnalise;
        /// <summary>
        /// Computed once in the constructor as today minus the configured number of days. With 90
        /// configured, only matrículas created within the last 90 days, counted from midnight, can
        /// be reused.
        /// </summary>
        private readonly DateTime _dataDeValidade;

        private Propostas.Proposta _proposta;
        private Matricula _matricula;
        private Hipotecas.Hipoteca _ultimaHipoteca;

        public SalvadorDeAnaliseTecnicaMatricula(IParceiroRuralContext context, IConfiguracoes configuracoes, IGeradorDeTextoDaAnalise geradorDeTextoDaAnalise)
        {
            _context = context;
            _geradorDeTextoDaAnalise = geradorDeTextoDaAnalise;
            _dataDeValidade = DateTime.Today.AddDays(-configuracoes.QuantidadeDiasValidadeMatricula);
        }

        public void Salvar(AnaliseTecnicaMatricula analiseTecnicaMatricula)
        {
            _proposta = _context.Propostas.First(q => q.Id == analiseTecnicaMatricula.IdAnaliseTecnica);
            // The Matricula is kept aside and removed from the link, so AddOrUpdate on the link
            // only writes the link row. The link gets IdMatricula assigned explicitly below.
            _matricula = analiseTecnicaMatricula.Matricula;
            analiseTecnicaMatricula.Matricula = null;

            // True when the proposal's status belongs to the AnaliseSureg group; that enables
            // overwriting a reused matrícula's area and city below.
            var isEditandoMatricula = StatusDaPropostaAgrupado.AnaliseSureg.Contains(_proposta.Status);

            // Reads the prior mortgage before anything is written in this call.
            RecuperarHipotecaDaMatriculaAnterior();

            // Reuse requires the same IdOficio and Numero and a creation date no earlier than the
            // cutoff; an older match is ignored and a fresh row is inserted.
            var matriculaBuscada = _context.Matriculas.FirstOrDefault(m => m.IdOficio == _matricula.IdOficio
                                                                           && m.Numero == _matricula.Numero
                                                                           && m.DataCriacao >= _dataDeValidade);

            using (var transaction = new TransactionScope())
            {
                // True when no reusable row was found, meaning the incoming matrícula is inserted
                // here.
                var matriculaEstaSalvaNestaAnalise = matriculaBuscada == null;

                if (matriculaEstaSalvaNestaAnalise)
                {
                    _matricula.DataCriacao = DateTime.Now;
                    // Clearing Oficio leaves only IdOficio, so saving does not also write the
                    // office entity.
                    _matricula.Oficio = null;
                    _context.Matriculas.AddOrUpdate(_matricula);
                    _context.SaveChanges();
                    // After SaveChanges the inserted entity holds its generated Id, which the link
                    // uses next.
                    matriculaBuscada = _matricula;
                }

                analiseTecnicaMatricula.IdMatricula = matriculaBuscada.Id;
                _context.AnalisesTecnicaMatricula.AddOrUpdate(analiseTecnicaMatricula);
                _context.SaveChanges();

                // A newly inserted row already carries the incoming values. A reused row gets only
                // AreaTotal and IdCidade overwritten, and only during SUREG analysis; its other
                // fields keep their stored values.
                if (isEditandoMatricula && !matriculaEstaSalvaNestaAnalise)
                {
                    matriculaBuscada = _context.Matriculas.First(q => q.Id == matriculaBuscada.Id);
                    matriculaBuscada.AreaTotal = _matricula.AreaTotal;
                    matriculaBuscada.IdCidade = _matricula.IdCidade;
                    _context.SaveChanges();
                }
                transaction.Complete();
            }

            // Both follow-ups run after the transaction has committed and save on their own.
            AtualizarImovelBeneficiadoNaAnaliseDaSureg();
            AtualizarHipoteca(matriculaBuscada);
        }

        private void AtualizarImovelBeneficiadoNaAnaliseDaSureg()
        {
            var analiseDaSureg = _proposta.AnaliseSureg;
            // A proposal without a SUREG analysis has no text to refresh.
            if (analiseDaSureg == null) return;

            analiseDaSureg.ImoveisBeneficiados = _geradorDeTextoDaAnalise.GerarDescricaoDoImovelBeneficiado(_proposta);
            _context.SaveChanges();
        }

        private void RecuperarHipotecaDaMatriculaAnterior()
        {
            // Finds the newest matrícula with the same office and number that has at least one
            // mortgage with at least one degree, regardless of the validity cutoff. Include loads
            // the degrees so they can be copied later. AsNoTracking keeps these objects out of
            // change tracking.
            var matriculaAnterior = _context.Matriculas
                                            .AsNoTracking()
                                            .Include(q => q.Hipotecas.Select(h => h.Graus))
                                            .OrderByDescending(q => q.DataCriacao).FirstOrDefault(m => m.IdOficio == _matricula.IdOficio
                                                                                                       && m.Numero == _matricula.Numero
                                                                                                       && m.Hipotecas.Any(h => h.Graus.Any()));

            if (matriculaAnterior == null) return;

            // Only the first mortgage of that entry is carried forward.
            _ultimaHipoteca = matriculaAnterior.Hipotecas.FirstOrDefault();
        }

        private void AtualizarHipoteca(Matricula matriculaSalvaNoProcessoAtual)
        {
            // If the saved matrícula already has any mortgage, nothing is copied, so repeated
            // saves do not add another one.
            var temHipoteca = _context.Matriculas.Any(q => q.Id == matriculaSalvaNoProcessoAtual.Id && q.Hipotecas.Any());

            if (temHipoteca) return;
            if (_ultimaHipoteca == null || !_ultimaHipoteca.Graus.Any()) return;

            // Degrees are built as new objects with only their values, so saving inserts new rows
            // instead of touching the old ones.
            var graus = _ultimaHipoteca.Graus.Select(q => new GrauDaHipoteca
                                                          {
                                                              Grau = q.Grau,
                                                              Liquidado = q.Liquidado,
                                                              Titulo = q.Titulo,
                                                              Valor = q.Valor,
                                                              Vencimento = q.Vencimento
                                                          })
                                     .ToList();

            // The copy is bound to the current proposal and the saved matrícula with the current
            // time. It keeps the earlier mortgage's user, total, valuation and coverage.
            var hipoteca = new Hipoteca
                           {
                               IdProposta = _proposta.Id,
                               IdMatricula = matriculaSalvaNoProcessoAtual.Id,
                               IdUsuario = _ultimaHipoteca.IdUsuario,
                               Data = DateTime.Now,
                               Total = _ultimaHipoteca.Total,
                               AvaliacaoDoImovel = _ultimaHipoteca.AvaliacaoDoImovel,
                               Cobertura = _ultimaHipoteca.Cobertura,
                               Graus = graus
                           };
            _context.Hipotecas.Add(hipoteca);
            _context.SaveChanges();
        }
    }
}
