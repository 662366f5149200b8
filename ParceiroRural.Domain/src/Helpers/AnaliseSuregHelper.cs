/*
 * Archives the current Sureg analysis of a proposal as a history record, with one history row per
 * analysis attachment. It then drops analysis-attachment rows whose attachment is no longer on the
 * proposal, saves, and links the newest payment-capacity history entry to the new record. Last, it
 * resets the live analysis for its next version. Two read-only checks tell whether a coordinator
 * analysis exists and whether a proposal step has analysis attachments of the document types that
 * belong to that step.
 */
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Historicos;
using System;
using System.Linq;

namespace ParceiroRural.Domain.Helpers
{
    public static class AnaliseSuregHelper
    {
        /// <summary>
        /// The history record is keyed by IdProposta, because the analysis is identified by its
        /// proposal. Null text fields are stored as empty strings, and Colaborador.Usuario must be
        /// loaded because the name is read through it.
        /// </summary>
        internal static HistoricoAnaliseSureg Versionar(this AnaliseSureg analiseSureg, IParceiroRuralContext context)
        {
            var historico = new HistoricoAnaliseSureg
            {
                IdAnaliseSureg = analiseSureg.IdProposta,
                DataCriacao = analiseSureg.DataCriacao,
                IdHistoricoProposta = analiseSureg.IdHistoricoProposta,
                IdHistoricoAnaliseTecnica = analiseSureg.IdHistoricoAnaliseTecnica,
                Versao = analiseSureg.Versao,
                Observacao = analiseSureg.Observacao ?? string.Empty,
                ObservacaoParaOTecnico = analiseSureg.ObservacaoParaOTecnico ?? string.Empty,
                NomeColaborador = analiseSureg.Colaborador.Usuario.Nome ?? string.Empty,
                DataEnviadoParaRegularizacaoDeAnexo = analiseSureg.DataEnviadoParaRegularizacaoDeAnexo,
                DataDevolvidoDaRegularizacaoDeAnexo = analiseSureg.DataDevolvidoDaRegularizacaoDeAnexo
            };

            // This runs before the deletions below, so the snapshot still holds rows for
            // attachments that are about to be removed from the live analysis.
            foreach (var anexo in analiseSureg.AnalisesSuregAnexo)
            {
                historico.HistoricosAnaliseSuregAnexo.Add(new HistoricoAnaliseSuregAnexo
                {
                    IdAnexo = anexo.IdAnexo,
                    Motivo = anexo.Motivo ?? string.Empty,
                    Justificativa = anexo.Justificativa ?? string.Empty,
                    Status = anexo.Status
                });
            }

            // An analysis-attachment row counts as deleted when its IdAnexo is not among the ids
            // of the attachments PropostaHelper.Anexos returns for the proposal. For example, if
            // the proposal lists attachments 5 and 7, the row for attachment 9 is removed.
            var idsAnexosSureg = PropostaHelper.Anexos(analiseSureg.Proposta).Select(c => c.Id);
            var anexosDeletados = analiseSureg.AnalisesSuregAnexo.Where(a => !idsAnexosSureg.Contains(a.IdAnexo)).ToList();

            if (anexosDeletados.Any())
            {
                if (anexosDeletados.Any(q => q.AnalisesSuregAnexoMotivoAnexo.Any()))
                {
                    // The motive links of the removed rows are marked for removal too, so the same
                    // save deletes them along with their parent rows.
                    context.AnalisesSuregAnexoMotivoAnexo.RemoveRange(anexosDeletados.SelectMany(q => q.AnalisesSuregAnexoMotivoAnexo));
                }

                context.AnalisesSuregAnexo.RemoveRange(anexosDeletados);
            }

            context.HistoricosAnaliseSureg.Add(historico);

            // This first save stores the history record and the deletions, and it makes the key of
            // historico available for the link below.
            context.SaveChanges();

            // Only the entry with the highest Versao is linked to the new history record, and it
            // needs a second save to store that link.
            var historicoCapacidadeDePagamento = analiseSureg
                ?.HistoricosDaCapacidadeDePagamento
                .OrderByDescending(q => q.Versao)
                .FirstOrDefault();

            if (historicoCapacidadeDePagamento != null)
            {
                historicoCapacidadeDePagamento.IdHistoricoAnaliseSureg = historico.Id;
                context.SaveChanges();
            }

            // These resets come after the last save in this method, so they persist only when the
            // caller saves the context again. For example, if the snapshot keeps Versao 3, the
            // live analysis moves on to Versao 4 with cleared notes and history links.
            analiseSureg.Versao = analiseSureg.Versao + 1;
            analiseSureg.DataCriacao = DateTime.Now;
            analiseSureg.IdHistoricoProposta = null;
            analiseSureg.IdHistoricoAnaliseTecnica = null;
            analiseSureg.Observacao = null;
            analiseSureg.ObservacaoParaOTecnico = null;

            return historico;
        }

        /// <summary>
        /// True exactly when the AnaliseCoordenador navigation is set. It never queries the
        /// database, so it depends on that navigation being loaded.
        /// </summary>
        public static bool PossuiAnaliseCoordenador(this AnaliseSureg analiseSureg)
        {
            if (analiseSureg.AnaliseCoordenador != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when any given row's attachment has a required-attachment type in the list
        /// for the step. Types with no value never count, and empty input gives false.
        /// </summary>
        public static bool PassoPossuiPendencia(this System.Collections.Generic.IEnumerable<AnaliseSuregAnexo> analisesSuregAnexos, Domain.NovasPropostas.Enums.PassoDaNovaProposta passo)
        {
            var documentosAdicionais = new[] { AnexosNecessarios.Enums.TipoDeAnexoNecessario.CertidaoNegativaDeDebitos, AnexosNecessarios.Enums.TipoDeAnexoNecessario.ExtratoDaDap };
            var matriculasBeneficiadas = new[] { AnexosNecessarios.Enums.TipoDeAnexoNecessario.Matricula, AnexosNecessarios.Enums.TipoDeAnexoNecessario.ReciboDoCar, AnexosNecessarios.Enums.TipoDeAnexoNecessario.DemonstrativoDoCar, AnexosNecessarios.Enums.TipoDeAnexoNecessario.ItrNirf, AnexosNecessarios.Enums.TipoDeAnexoNecessario.Anuencia, AnexosNecessarios.Enums.TipoDeAnexoNecessario.DispensaDoEstado, AnexosNecessarios.Enums.TipoDeAnexoNecessario.Ccir, AnexosNecessarios.Enums.TipoDeAnexoNecessario.LaudoDeAvaliacao };
            var matriculasDeGarantia = new[] { AnexosNecessarios.Enums.TipoDeAnexoNecessario.Matricula, AnexosNecessarios.Enums.TipoDeAnexoNecessario.ReciboDoCar, AnexosNecessarios.Enums.TipoDeAnexoNecessario.DemonstrativoDoCar, AnexosNecessarios.Enums.TipoDeAnexoNecessario.ItrNirf, AnexosNecessarios.Enums.TipoDeAnexoNecessario.Anuencia, AnexosNecessarios.Enums.TipoDeAnexoNecessario.DispensaDoEstado, AnexosNecessarios.Enums.TipoDeAnexoNecessario.Ccir, AnexosNecessarios.Enums.TipoDeAnexoNecessario.LaudoDeAvaliacao };
            var projetoOuOrcamento = new[] { AnexosNecessarios.Enums.TipoDeAnexoNecessario.Orcamento, AnexosNecessarios.Enums.TipoDeAnexoNecessario.ProjetoTecnico };
            var seguro = new[] { AnexosNecessarios.Enums.TipoDeAnexoNecessario.ApoliceDoSeguro };
            var informacoesEAnexosAdicionais = new[] { AnexosNecessarios.Enums.TipoDeAnexoNecessario.FichaSanitaria, AnexosNecessarios.Enums.TipoDeAnexoNecessario.VistoriaPrevia, AnexosNecessarios.Enums.TipoDeAnexoNecessario.LicenciamentoAmbiental, AnexosNecessarios.Enums.TipoDeAnexoNecessario.Outros };

            switch (passo)
            {
                case Domain.NovasPropostas.Enums.PassoDaNovaProposta.DocumentosAdicionais:
                    return analisesSuregAnexos.Any(q => q.Anexo.AnexoNecessario.Tipo.HasValue && documentosAdicionais.Contains(q.Anexo.AnexoNecessario.Tipo.Value));
                case Domain.NovasPropostas.Enums.PassoDaNovaProposta.MatriculaBeneficiada:
                    // For this step, a Matricula-type attachment counts only when it is tied to an
                    // AnaliseTecnicaMatricula.
                    return analisesSuregAnexos.Any(q => q.Anexo.AnexoNecessario.Tipo.HasValue && q.Anexo.AnaliseTecnicaMatricula != null && matriculasBeneficiadas.Contains(q.Anexo.AnexoNecessario.Tipo.Value));
                case Domain.NovasPropostas.Enums.PassoDaNovaProposta.Garantia:
                    // For this step, the attachment must belong to at least one matrícula that has
                    // a guarantee. So the same row may count for this step, for the one above, for
                    // both or for neither.
                    return analisesSuregAnexos.Any(q => q.Anexo.AnexoNecessario.Tipo.HasValue && q.Anexo.AnexosDaMatricula.SelectMany(am => am.Matricula.Garantias).Any() && matriculasDeGarantia.Contains(q.Anexo.AnexoNecessario.Tipo.Value));
                case Domain.NovasPropostas.Enums.PassoDaNovaProposta.ProjetoOuOrcamento:
                    return analisesSuregAnexos.Any(q => q.Anexo.AnexoNecessario.Tipo.HasValue && projetoOuOrcamento.Contains(q.Anexo.AnexoNecessario.Tipo.Value));
                case Domain.NovasPropostas.Enums.PassoDaNovaProposta.Seguro:
                    return analisesSuregAnexos.Any(q => q.Anexo.AnexoNecessario.Tipo.HasValue && seguro.Contains(q.Anexo.AnexoNecessario.Tipo.Value));
                case Domain.NovasPropostas.Enums.PassoDaNovaProposta.InformacoesEAnexosAdicionais:
                    return analisesSuregAnexos.Any(q => q.Anexo.AnexoNecessario.Tipo.HasValue && informacoesEAnexosAdicionais.Contains(q.Anexo.AnexoNecessario.Tipo.Value));
                // Steps with no mapped document types never report a pending item.
                default:
                    return false;
            }
        }
    }
}
