/*
 * Serves a proposal's attachments over MVC. It streams single files, feeds a paged attachment
 * search, merges one attachment group into a PDF, zips chosen files, and passes rename, suppress,
 * duplicate and history requests to the domain layer. File actions query the injected context,
 * while search, rename, suppress and history go through static BLL calls. Binario is read only
 * after ArquivoDeReferenciaHelper.CarregarAsync has been awaited on that attachment's file. The
 * class-level Authorize attribute makes every action require an authenticated user.
 */
using PrivatraUtil3;
using IronBug.Helpers;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using DraleVel.Models;
using TelroZa;
using TelroZa.BLL;
using TelroZa.Relatorios;
using System.IO.Compression;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Context;
using System.Data.Entity;
using ParceiroRural.Domain.DeclaracoesDeResponsabilidadeAmbiental;

namespace DraleVel.Controllers
{
    [Authorize]
    public sealed class AnexoController : PrivatraController
    {
        /// <summary>
        /// Used by the file-producing actions; all three dependencies arrive through the
        /// constructor.
        /// </summary>
        private readonly IParceiroRuralContext _context;
        private readonly ParceiroRural.Domain.Anexos.IDuplicadorDeAnexo _duplicadorDeAnexo;
        private readonly ParceiroRural.Domain.DeclaracoesDeResponsabilidadeAmbiental.IGeradorDeDeclaracaoDeResponsabilidadeAmbiental _geradorDeDeclaracaoDeResponsabilidadeAmbiental;

        public AnexoController(
            IParceiroRuralContext context,
            ParceiroRural.Domain.Anexos.IDuplicadorDeAnexo duplicadorDeAnexo,
            ParceiroRural.Domain.DeclaracoesDeResponsabilidadeAmbiental.IGeradorDeDeclaracaoDeResponsabilidadeAmbiental geradorDeDeclaracaoDeResponsabilidadeAmbiental)
        {
            this._duplicadorDeAnexo = duplicadorDeAnexo;
            this._geradorDeDeclaracaoDeResponsabilidadeAmbiental = geradorDeDeclaracaoDeResponsabilidadeAmbiental;
            this._context = context;
        }

        /// <summary>
        /// Returns an EmptyResult rather than an error when the id matches no attachment or the
        /// attachment has no file.
        /// </summary>
        public async Task<ActionResult> Exibir(int id)
        {
            var anexo = _context
                .Anexos
                .FirstOrDefault(q => q.Id == id);

            if (anexo?.Arquivo == null)
            {
                return new EmptyResult();
            }

            // Loads the stored bytes so Binario can be read below.
            await ArquivoDeReferenciaHelper.CarregarAsync(anexo.Arquivo);

            var nomeArquivo = anexo.NomeArquivo.Trim();

            // Ensures a PDF downloads with an extension, e.g. a stored name "laudo " becomes
            // "laudo.pdf" after Trim and the append.
            if (anexo.ContentType == "application/pdf" && 
                !nomeArquivo.EndsWith(".pdf"))
            {
                nomeArquivo += ".pdf";
            }

            // Passing a download name makes the response an attachment download, unlike
            // Visualizar.
            return File(anexo.Arquivo.Binario, anexo.ContentType, nomeArquivo);
        }

        /// <summary>
        /// Same result as Exibir, including the EmptyResult case and the ".pdf" name fix.
        /// </summary>
        public async Task<ActionResult> Download(int id)
        {
            return await Exibir(id);
        }

        /// <summary>
        /// Omits the file name, so the browser receives the content without a download name and may
        /// show it inline.
        /// </summary>
        public async Task<ActionResult> Visualizar(int id)
        {
            var anexo = _context.Anexos.FirstOrDefault(q => q.Id == id);
            if (anexo?.Arquivo == null)
            {
                return new EmptyResult();
            }

            await ArquivoDeReferenciaHelper.CarregarAsync(anexo.Arquivo);

            return File(anexo.Arquivo.Binario, anexo.ContentType);
        }

        public ActionResult Pesquisar()
        {
            // Missing or non-numeric form values become 0.
            var idAnexoNecessario = Request.Form["idAnexoNecessario"].ToInt(0);
            var idProposta = Request.Form["idProposta"].ToInt(0);
            var busca = Request.Form["busca"];

            // Attachments the current user suppressed through AjaxSuprimir are hidden from the
            // search.
            var anexosSuprimidos = AnexoBLL.ListarSuprimidas(UsuarioAtivo.Id);

            bool comacessoRestrito;
            var anexosRepositorio = AnexoBLL.ListarRepositorio(busca, idProposta, idAnexoNecessario, out comacessoRestrito);
            var anexos = anexosRepositorio.Where(q => !anexosSuprimidos.Contains(q.Id));


            // Counted before Take(8), so QuantidadeRestante holds the full number of visible
            // matches while at most eight are sent.
            var quantidade = anexos.Count();
            anexos = anexos.Take(8);
            var quantidadeDeDiasParaAlertar = ConfiguracaoBLL.QuantidadeDeDiasParaAlertarSobreVencimentoDosAnexos();
            var dataAtual = DateTime.Now;
            // Alert limit: with 10 configured days, any attachment due before ten days from now is
            // flagged, including ones already past due.
            var dataVerificacao = dataAtual.AddDays(quantidadeDeDiasParaAlertar);

            // Properties are attached through dynamic onto the result's Data object and serialized
            // with it.
            dynamic dinamico = Json();
            dinamico.Data.Multiplo = comacessoRestrito;
            dinamico.Data.QuantidadeRestante = quantidade;

            // The projection is deferred, so the repository query runs when the result is
            // serialized; JaAnalisado is true once IdColaboradorCorroborouVencimento is set.
            dinamico.Data.Anexos = anexos.Select(anexo => new
            {
                anexo.Id,
                anexo.NomeArquivo,
                anexo.AnexoNecessario.Descricao,
                anexo.DescricaoCompleta,
                JaAnalisado = anexo.IdColaboradorCorroborouVencimento != null,
                ProximoDoVencimento = anexo.DataVencimento != null && anexo.DataVencimento < dataVerificacao,
                TextoParaVencimento = TextoParaVencimento(anexo, dataAtual)
            });

            return dinamico;
        }

        /// <summary>
        /// Builds the message shown beside a due attachment; without a due date the message is
        /// empty.
        /// </summary>
        private static string TextoParaVencimento(TelroZa.Context.Anexo anexo, DateTime dataAtual)
        {
            if (anexo.DataVencimento.HasValue == false)
            {
                return string.Empty;
            }

            // Compares calendar dates only and clamps at zero. Due in 3 days gives "vence em 3
            // dias"; due yesterday gives -1, clamped to 0, so it reads "vence hoje".
            var diasParaOVencimento = (int)Math.Max((anexo.DataVencimento.Value.Date - dataAtual.Date).TotalDays, 0);

            if (diasParaOVencimento == 0)
            {
                return "Esse anexo vence hoje";
            }

            if (diasParaOVencimento == 1)
            {
                return "Esse anexo vence amanhã";
            }

            return $"Esse anexo vence em {diasParaOVencimento} dias";
        }

        public async Task<ActionResult> DownloadDoAgrupamento(int idProposta, int idAgrupamentoDoAnexoNecessario)
        {
            // First throws when the proposal or the group id does not exist.
            var proposta = _context.Propostas.First(q => q.Id == idProposta);
            var agrupamento = _context.AgrupamentosDeAnexoNecessario.First(q => q.Id == idAgrupamentoDoAnexoNecessario);
            var idsDosAnexosNecessarios = agrupamento.AnexosNecessarios.Select(q => q.Id);            
            var anexos = new List<Anexo>();

            // Gathers attachments from the proposal, its kit, the Sureg analysis and the
            // digitization-cell analysis, using an empty list for any missing link. Union drops
            // repeats, and only attachments whose required-attachment id belongs to the group are
            // kept.
            anexos.AddRange(proposta.Anexos().Union((proposta.Kit?.KitsAnexo.Select(q => q.Anexo) ?? new List<Anexo>()))
                .Union(proposta.AnaliseSureg?.AnalisesSuregAnexo.Select(q => q.Anexo) ?? new List<Anexo>())
                .Union(proposta.AnaliseCelulaDigitacao?.AnalisesCelulaDigitacaoAnexo.Select(q => q.Anexo) ?? new List<Anexo>())
                .Where(q => q.IdAnexoNecessario.HasValue && idsDosAnexosNecessarios.Contains(q.IdAnexoNecessario.Value)));

            if (proposta.PossuiKit() && proposta.Kit?.HistoricosDoKit.Any() == true)
            {
                // Kit history attachments are appended as they are, without the group's id filter.
                anexos.AddRange(proposta.Kit.HistoricosDoKit.SelectMany(h => h.HistoricoKitAnexos).Select(a => a.Anexo));
            }

            anexos = AnexoController.TratarAnexosSubstitutos(anexos.ToList());

            foreach (var anexo in anexos)
            {
                await ArquivoDeReferenciaHelper.CarregarAsync(anexo.Arquivo);
            }

            // Keeps attachments whose requirement demands PDF, that have a file, whose name ends
            // with ".pdf" and whose content is not empty.
            var pdfs = anexos
                .Where(q => q.AnexoNecessario.ObrigatorioPdf && q.Arquivo != null && q.NomeArquivo.EndsWith(".pdf"))
                .Select(q => q.Arquivo.Binario)
                .Where(q => q.Length > 0)
                .ToList();

            if (agrupamento.MesclarSolicitacaoEDeclaracoes)
            {
                // The declarations report is stamped with the proposal code and merged after the
                // attachments.
                var bytesDoRelatorio = new RelatorioPropostaDeclaracoes(idProposta).GetBytes();
                ParceiroRural.Domain.Helpers.PdfHelper.AdicionarCodigoDaProposta(ref bytesDoRelatorio, proposta.Id);
                pdfs.Add(bytesDoRelatorio);
            }

            if (agrupamento.MesclarDeclaracaoDeResponsabilidadeAmbiental)
            {
                // The environmental declaration is appended last, and only when the generator
                // returns bytes.
                var bytesDeclaracaoAmbiental = _geradorDeDeclaracaoDeResponsabilidadeAmbiental.Gerar(idProposta);
                if (bytesDeclaracaoAmbiental != null && bytesDeclaracaoAmbiental.Length > 0)
                {
                    ParceiroRural.Domain.Helpers.PdfHelper.AdicionarCodigoDaProposta(ref bytesDeclaracaoAmbiental, proposta.Id);
                    pdfs.Add(bytesDeclaracaoAmbiental);
                }
            }

            // With nothing to merge, the user is sent back to the kit page with an error message
            // instead of getting an empty PDF.
            if (pdfs.Any() == false)
            {
                MensagemErro("Não existem arquivos para serem gerados!");
                return RedirectToAction("Kit", "Proposta", new { id = idProposta });
            }

            var unicoPdf = pdfs.Merge();
            // Default name, e.g. group "Contrato" for proposal 42 gives "Contrato 42.pdf".
            var nomeArquivo = string.Format("{0} {1}.pdf", agrupamento.Nome, idProposta);

            if (agrupamento.UtilizarNomePadraoParaPortalDeAssinatura)
            {
                // Signature-portal naming combines the group name, the associate's name and the
                // cell number from the digitization analysis.
                nomeArquivo = $"{agrupamento.Nome} - {proposta.Associado.Nome} - {proposta.AnaliseCelulaDigitacao.NumeroCedulaSiac}.pdf";
            }

            return File(unicoPdf, "application/pdf", nomeArquivo);
        }

        /// <summary>
        /// Removes each attachment whose requirement names a substitute requirement that another
        /// attachment in the list fulfils. If A names B as its substitute and both are present, A's
        /// attachment is dropped and B's is kept.
        /// </summary>
        private static List<Anexo> TratarAnexosSubstitutos(List<Anexo> anexos)
        {
            var anexosSubstitutos = new List<Anexo>();
            foreach (var anexo in anexos)
            {
                var possuiIdAnexoNecessarioSubstituto = anexo.AnexoNecessario.IdAnexoNecessarioSubstituto.HasValue;
                bool existeAnexoNecessarioSubstituto = possuiIdAnexoNecessarioSubstituto && anexos.Any(q => q.IdAnexoNecessario == anexo.AnexoNecessario.IdAnexoNecessarioSubstituto);
                if (false == possuiIdAnexoNecessarioSubstituto || false == existeAnexoNecessarioSubstituto)
                {
                    anexosSubstitutos.Add(anexo);
                }
            }
            // Distinct removes attachments repeated by the history append, using Anexo's default
            // equality.
            return anexosSubstitutos.Distinct().ToList();
        }

        public async Task<ActionResult> DownloadZip(string ids)
        {
            // Expects comma-separated ids; blank, non-numeric or non-positive entries are dropped,
            // so an empty string yields an empty zip.
            var idsAnexo = ids.Split(',').Select(q => q.ToInt(0)).Where(q => q > 0);

            using (var outStream = new MemoryStream())
            {
                // leaveOpen keeps outStream usable after the archive is disposed. The archive must
                // be disposed before ToArray so the zip's central directory is written.
                using (var archive = new ZipArchive(outStream, ZipArchiveMode.Create, true))
                {
                    var anexos = _context.Anexos.Where(q => idsAnexo.Contains(q.Id) && q.Arquivo != null);
                    
                    foreach (var anexo in anexos)
                    {
                        await ArquivoDeReferenciaHelper.CarregarAsync(anexo.Arquivo);

                        // Each entry is named after the stored file name, so two attachments with
                        // the same name give two entries with that name.
                        var fileInArchive = archive.CreateEntry(anexo.NomeArquivo, CompressionLevel.Optimal);

                        using (var entryStream = fileInArchive.Open())
                        using (var fileToCompressStream = new MemoryStream(anexo.Arquivo.Binario.ToArray()))
                        {
                            await fileToCompressStream.CopyToAsync(entryStream);
                        }
                    }
                }

                // The zip always downloads under the same fixed name, whatever was selected.
                return File(outStream.ToArray(), "application/zip", $"ConferenciaLaudo.zip");
            }
        }

        public ActionResult AjaxRenomear(int id, string nome)
        {
            // Rename is delegated entirely to AnexoBLL; the empty Json result only signals
            // completion.
            AnexoBLL.RenomearArquivo(id, nome);
            return Json();
        }

        public ActionResult AjaxSuprimir(int id)
        {
            // Suppression is recorded per user, and Pesquisar filters on it.
            AnexoBLL.Suprimir(id, UsuarioAtivo.Id);
            return Json();
        }

        public async Task<ActionResult> Duplicar(int idProposta, int idAnexo)
        {
            await this._duplicadorDeAnexo.DuplicarAsync(idProposta, idAnexo);
            // After duplication the user returns to the proposal's Sureg analysis page.
            return RedirectToAction("AnaliseSureg", "Proposta", new { id = idProposta });
        }

        public ActionResult VerHistorico(int id)
        {
            var anexo = AnexoBLL.Selecionar(id);
            // Renders the selected attachment's related Anexos collection as its history.
            return PartialView(anexo.Anexos);
        }
    }
}
