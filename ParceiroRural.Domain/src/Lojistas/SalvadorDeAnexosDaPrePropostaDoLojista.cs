/*
 * Saves a batch of attachments for one retailer pre-proposal in a single transaction. It writes
 * the attachment rows and uploads their files, then the link rows that tie each attachment to the
 * pre-proposal, then copies any justification text onto the matching SUREG analysis rows. Salvar
 * must call Iniciar first, because all three steps read the batch fields it sets. The steps run in
 * this order because each later step reads the ids that the earlier saves produce.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;

namespace ParceiroRural.Domain.Lojistas
{
    internal sealed class SalvadorDeAnexosDaPrePropostaDoLojista
        : ISalvadorDeAnexosDaPrePropostaDoLojista
    {
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Captured once at construction, so every attachment saved by one instance gets the same
        /// DataCriacao.
        /// </summary>
        private readonly DateTime _hoje;

        private IEnumerable<AnexoDaPrePropostaDoLojista> _anexosDaPrePropostaDoLojista;
        private List<Anexo> _anexos;
        /// <summary>
        /// Both later steps look up the pre-proposal only through this first link's
        /// IdPrePropostaDoLojista, so every item in the batch is expected to belong to that same
        /// pre-proposal.
        /// </summary>
        private AnexoDaPrePropostaDoLojista _primeiroAnexoDaPrePropostaDoLojista;

        public SalvadorDeAnexosDaPrePropostaDoLojista(IParceiroRuralContext context)
        {
            _context = context;
            _hoje = DateTime.Now;
        }

        public async Task Salvar(IEnumerable<AnexoDaPrePropostaDoLojista> anexos)
        {
            Iniciar(anexos);

            // Async flow is enabled because SalvarAnexos awaits inside the scope, and without it
            // the ambient transaction would not follow the continuation. If any step throws,
            // Complete is skipped and the database writes roll back.
            using (var scope = new TransactionScope(TransactionScopeAsyncFlowOption.Enabled))
            {
                await SalvarAnexos();
                SalvarPrePropostas();
                SalvarJustificativaAnexosSuregs();

                scope.Complete();
            }
        }

        private void Iniciar(IEnumerable<AnexoDaPrePropostaDoLojista> anexos)
        {
            _anexosDaPrePropostaDoLojista = anexos;
            _anexos = anexos.Select(q => q.Anexo).ToList();
            _primeiroAnexoDaPrePropostaDoLojista = _anexosDaPrePropostaDoLojista.FirstOrDefault();
        }

        private async Task SalvarAnexos()
        {
            foreach (var anexo in _anexos)
            {
                anexo.DataCriacao = _hoje;
                _context.Anexos.AddOrUpdate(anexo);

                // Saving after each attachment gives a new row its generated Id, which the link
                // and justification steps later read through Anexo.Id.
                _context.SaveChanges();
            }

            // Only attachments that carry file bytes are uploaded, and only after every attachment
            // row has been saved.
            foreach (var anexo in _anexos.Where(q => q.Arquivo?.Binario != null))
            {
                await ArquivoDeReferenciaHelper.UploadAsync(anexo.Arquivo);
            }
        }

        private void SalvarPrePropostas()
        {
            // The stored links are read untracked so they don't clash with the incoming instances
            // that AddOrUpdate attaches under the same keys.
            var antigosAnexosDaPrePropostaDoLojista = _context.AnexosDaPrePropostaDoLojista.AsNoTracking()
                .Where(q => q.IdPrePropostaDoLojista == _primeiroAnexoDaPrePropostaDoLojista.IdPrePropostaDoLojista)
                .ToList();

            foreach (var anexoDaPrePropostaDoLojista in _anexosDaPrePropostaDoLojista)
            {
                var idAnexo = anexoDaPrePropostaDoLojista.Anexo.Id;

                var antigoAnexoDaPrePropostaDoLojista =
                    antigosAnexosDaPrePropostaDoLojista.FirstOrDefault(q => q.IdAnexo == idAnexo);

                // Reusing the stored Id makes AddOrUpdate update the row instead of inserting a
                // second one. For example, an incoming link for attachment 42 with Id 0 that
                // matches stored link 7 is saved as Id 7.
                if (antigoAnexoDaPrePropostaDoLojista != null)
                {
                    anexoDaPrePropostaDoLojista.Id = antigoAnexoDaPrePropostaDoLojista.Id;
                }

                // The navigation is cleared so that only the foreign key is written and the
                // attachment is not re-added. The Id was read beforehand because clearing the
                // navigation loses access to it.
                anexoDaPrePropostaDoLojista.Anexo = null;
                anexoDaPrePropostaDoLojista.IdAnexo = idAnexo;
                _context.AnexosDaPrePropostaDoLojista.AddOrUpdate(anexoDaPrePropostaDoLojista);
            }

            _context.SaveChanges();
        }

        private void SalvarJustificativaAnexosSuregs()
        {
            var anexosJustificados = _anexos.Where(q => !string.IsNullOrWhiteSpace(q.Justificativa))
                .ToList();
 
            if (!anexosJustificados.Any())
            {
                return;
            }

            var prePropostaDoLojista =
                _context.PrePropostasDoLojista.Find(_primeiroAnexoDaPrePropostaDoLojista.IdPrePropostaDoLojista);
            if (prePropostaDoLojista == null || !prePropostaDoLojista.IdProposta.HasValue)
            {
                return;
            }

            var idsAnexos = anexosJustificados.Select(q => q.Id);

            // An analysis row matches when it has the same attachment and its IdAnaliseSureg
            // equals the pre-proposal's IdProposta. Justified attachments with no matching row are
            // left as they are.
            var analisesSuregAnexos = _context.AnalisesSuregAnexo
                .Where(q => idsAnexos.Contains(q.IdAnexo) && q.IdAnaliseSureg == prePropostaDoLojista.IdProposta)
                .ToList();

            foreach (var anexo in anexosJustificados)
            {
                var analiseSuregAnexo = analisesSuregAnexos.FirstOrDefault(q => q.IdAnexo == anexo.Id);

                if (analiseSuregAnexo != null)
                {
                    // The rows were loaded tracked, so setting the property is enough for the
                    // SaveChanges below to persist it.
                    analiseSuregAnexo.Justificativa = anexo.Justificativa;
                }
            }

            _context.SaveChanges();
        }
    }
}
