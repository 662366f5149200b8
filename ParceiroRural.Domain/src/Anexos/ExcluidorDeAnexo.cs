/*
 * Deletes an attachment's links, and the attachment record itself once nothing else refers to it,
 * all saved in one SaveChanges call. Excluir loads the attachment with its link collections and
 * deletes its stored file. It removes links scoped to the given proposal id and removes the other
 * link kinds outright. It then re-chains the attachments that point to it through
 * TratarHistoricos. Last, the four Verificar checks look for any remaining proposal, technical
 * analysis, Sureg analysis, history or matricula link.
 */
using IronBug.Helpers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace ParceiroRural.Domain.Anexos
{
    internal sealed class ExcluidorDeAnexo : IExcluidorDeAnexo
    {
        private readonly IParceiroRuralContext _context;
        public ExcluidorDeAnexo(IParceiroRuralContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Does nothing when no attachment has the given id. idProposta limits which proposal,
        /// technical-analysis, creator-answer and matricula links are removed, while kit, opinion,
        /// Proagro, formalization and pre-proposal links are removed regardless of it.
        /// </summary>
        public void Excluir(int id, int? idProposta)
        {
            var anexo = _context.Anexos
                .Include(q => q.PropostasAnexo)
                .Include(q => q.AnalisesTecnicaAnexo)
                .Include(q => q.RespostasDoCriador)
                .Include(q => q.AnalisesCelulaDigitacaoAnexo)
                .Include(q => q.KitsAnexo)
                .Include(q => q.PareceresDoAnexoDoRecursoLiberado)
                .Include(q => q.PareceresDoAnexoDoDossie)
                .Include(q => q.ProagrosAnexo)
                .Include(q => q.ProagrosSolicitacaoDeDesistenciaAnexo)
                .Include(q => q.DocumentosDaFormalizacaoAnexo)
                .Include(q => q.AnexosDaPrePropostaDoLojista)
                .FirstOrDefault(q => q.Id == id);

            if (anexo == null)
            {
                return;
            }

            // The stored file is deleted before any link check, so it goes even when the record is
            // kept because other links remain.
            anexo.Arquivo?.Excluir();

            // With idProposta null every proposal link is taken; with 7, only links whose
            // IdProposta is 7. The technical-analysis filter below compares IdAnaliseTecnica
            // against that same value.
            var propostasAnexos = anexo.PropostasAnexo.Where(q => idProposta.HasValue ? q.IdProposta == idProposta : true).ToArray();
            var analisesAnexos = anexo.AnalisesTecnicaAnexo.Where(q => idProposta.HasValue ? q.IdAnaliseTecnica == idProposta : true).ToArray();
            // A matricula link is taken only when its matricula has a technical analysis whose id
            // equals idProposta.
            var anexosMatricula = anexo.AnexosDaMatricula.Where(q => q.IdAnexo == id && q.Matricula.AnalisesTecnicaMatriculas.Any(atm => atm.IdAnaliseTecnica == idProposta)).ToArray();


            if (propostasAnexos.Any())
            {
                // The links are removed from the loaded collection as well as the set, so the
                // later checks and the Verificar methods see only what is left.
                anexo.PropostasAnexo.RemoveRange(propostasAnexos);
                _context.PropostaAnexos.RemoveRange(propostasAnexos);
            }

            if (analisesAnexos.Any())
            {
                anexo.AnalisesTecnicaAnexo.RemoveRange(analisesAnexos);
                _context.AnalisesTecnicasAnexo.RemoveRange(analisesAnexos);
            }

            if (anexosMatricula.Any())
            {
                _context.AnexosDaMatricula.RemoveRange(anexosMatricula);
            }

            if (anexo.PropostasAnexo.Any())
            {
                _context.PropostaAnexos.RemoveRange(anexo.PropostasAnexo.Where(q => q.IdProposta == idProposta));
            }

            if (anexo.RespostasDoCriador.Any())
            {
                _context.RespostasDoCriador.RemoveRange(anexo.RespostasDoCriador.Where(q => q.IdProposta == idProposta && q.IdAnexo == anexo.Id));
            }

            if (anexo.AnalisesTecnicaAnexo.Any())
            {
                _context.AnalisesTecnicasAnexo.RemoveRange(anexo.AnalisesTecnicaAnexo.Where(q => q.IdAnaliseTecnica == idProposta));
            }

            if (anexo.AnalisesCelulaDigitacaoAnexo.Any())
            {
                _context.AnalisesCelulaDigitacaoAnexo.RemoveRange(anexo.AnalisesCelulaDigitacaoAnexo);
            }

            if (anexo.KitsAnexo.Any())
            {
                _context.KitsAnexo.RemoveRange(anexo.KitsAnexo);
            }

            if (anexo.PareceresDoAnexoDoRecursoLiberado.Any())
            {
                _context.PareceresDoAnexoDoRecursoLiberado.RemoveRange(anexo.PareceresDoAnexoDoRecursoLiberado);
            }

            if (anexo.PareceresDoAnexoDoDossie.Any())
            {
                _context.PareceresDoAnexoDoDossie.RemoveRange(anexo.PareceresDoAnexoDoDossie);
            }

            if (anexo.ProagrosAnexo.Any())
            {
                _context.ProagrosAnexo.RemoveRange(anexo.ProagrosAnexo);
            }

            if (anexo.ProagrosSolicitacaoDeDesistenciaAnexo.Any())
            {
                _context.ProagrosSolicitacaoDesistenciaAnexo.RemoveRange(anexo.ProagrosSolicitacaoDeDesistenciaAnexo);
            }

            if (anexo.DocumentosDaFormalizacaoAnexo.Any())
            {
                _context.DocumentosDaFormalizacaoAnexo.RemoveRange(anexo.DocumentosDaFormalizacaoAnexo);
            }

            if (anexo.AnexosDaPrePropostaDoLojista.Any())
            {
                _context.AnexosDaPrePropostaDoLojista.RemoveRange(anexo.AnexosDaPrePropostaDoLojista);
            }

            // Runs before the reference checks and before SaveChanges, so the re-pointed rows are
            // saved in the same call.
            TratarHistoricos(id);

            if (!VerificarSeTemLigacaoEmOutraProposta(anexo)
            && !VerificarSeTemLigacaoComHistoricos(anexo)
            && !VerificarSeTemMotivoDeAnexo(anexo)
            && !VerificarAnexoDaMatricula(anexo))
            {
                _context.Anexos.Remove(anexo);
            }

            _context.SaveChanges();
        }

        private static bool VerificarSeTemLigacaoEmOutraProposta(Anexo anexo)
        {
            return anexo.PropostasAnexo.Any() || anexo.AnalisesTecnicaAnexo.Any() || anexo.AnalisesSuregAnexo.Any();
        }

        private static bool VerificarSeTemLigacaoComHistoricos(Anexo anexo)
        {
            return anexo.HistoricosDaProposta.Any() || anexo.HistoricosDaAnaliseTecnica.Any() || anexo.HistoricosDaAnaliseSureg.Any() || anexo.HistoricosDoKit.Any();
        }

        private static bool VerificarSeTemMotivoDeAnexo(Anexo anexo)
        {
            return anexo.AnalisesSuregAnexo.Any();
        }

        private static bool VerificarAnexoDaMatricula(Anexo anexo)
        {
            return anexo.AnexosDaMatricula.Any();
        }

        /// <summary>
        /// Re-chains history: attachments whose IdAnexo equals id are pointed at the newest of them
        /// by DataCriacao, and that newest one gets IdAnexo null. Example: rows 8 (older) and 9
        /// (newer) both pointing at 5 end with 8 pointing at 9 and 9 pointing at nothing. With no
        /// such rows nothing changes.
        /// </summary>
        private void TratarHistoricos(int id)
        {
            var anexos = _context.Anexos.Where(q => q.IdAnexo == id);

            var ultimoAnexoDoHistorico = anexos.OrderByDescending(q => q.DataCriacao).FirstOrDefault();

            int? idAnexo = ultimoAnexoDoHistorico?.Id;

            foreach (var item in anexos)
            {
                item.IdAnexo = idAnexo;
            }

            // The loop also pointed the newest row at itself, and the context returns the same
            // tracked instance for it, so this clears that self-reference.
            if (ultimoAnexoDoHistorico != null)
            {
                ultimoAnexoDoHistorico.IdAnexo = null;
            }
        }
    }
}
