/*
 * Stores a batch of dealer attachments. For each one it creates the attachment row, its decoded
 * file and its link to the dealer, then saves. It uploads the files last, all inside one
 * transaction that completes only after every upload finishes.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Arquivos;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using ParceiroRural.Domain.Revendas;
using ParceiroRural.Domain.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace ParceiroRural.Domain.Lojistas
{
    internal sealed class SalvadorDeAnexosDaRevenda : ISalvadorDeAnexosDaRevenda
    {
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Taken once in the constructor, so every attachment this instance saves gets the same
        /// creation time.
        /// </summary>
        private readonly DateTime _hoje;
        private List<Anexo> _anexos = new List<Anexo>();

        public SalvadorDeAnexosDaRevenda(IParceiroRuralContext context)
        {
            _context = context;
            _hoje = DateTime.Now;
        }

        public async System.Threading.Tasks.Task Salvar(AnexoDaRevendaViewModel[] anexos)
        {
            // Async flow is enabled so the ambient transaction follows the awaits in the upload
            // loop.
            using (var scope = new TransactionScope(TransactionScopeAsyncFlowOption.Enabled))
            {
                foreach (var anexo in anexos)
                {
                    var novoAnexo = new Anexo
                    {
                        NomeArquivo = anexo.Anexo.NomeArquivo,
                        ContentType = anexo.Anexo.ContentType,
                        IdAnexoNecessario = anexo.Anexo.IdAnexoNecessario,
                        DataCriacao = _hoje,
                        JustificativaBacenVencido = ""
                    };

                    _context.Anexos.Add(novoAnexo);
                    // Saved here so the database assigns novoAnexo.Id, which the file and the
                    // dealer link need.
                    _context.SaveChanges();

                    var arquivo = new Arquivo
                    {
                        Binario = Convert.FromBase64String(anexo.Anexo.Base64),
                        IdAnexo = novoAnexo.Id
                    };

                    _context.Arquivos.Add(arquivo);
                    novoAnexo.Arquivo = arquivo;

                    var anexoDaRevenda = new RevendaAnexo
                    {
                        IdRevenda = anexo.IdRevenda,
                        IdAnexo = novoAnexo.Id
                    };

                    _context.RevendasAnexos.Add(anexoDaRevenda);
                    _anexos.Add(novoAnexo);
                }

                _context.SaveChanges();

                // Only attachments with file bytes are uploaded; an upload failure skips Complete
                // and rolls back the rows.
                foreach (var anexo in _anexos.Where(q => q.Arquivo?.Binario != null))
                {
                    await ArquivoDeReferenciaHelper.UploadAsync(anexo.Arquivo);
                }

                scope.Complete();
            }
        }
    }
}
