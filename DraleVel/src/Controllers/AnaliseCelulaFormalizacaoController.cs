/*
 * Serves the formalization stage of a proposal in the data-entry cell. Each page action loads the
 * proposal and the current user, runs an access validator, and on failure redirects to the
 * dashboard with the validator's message. BaixarKitAssinaturaEletronica builds one PDF for
 * electronic signing. It collects qualifying attachments from the kit, the proposal and its
 * data-entry analysis, adds the proposal declarations report and the environmental-responsibility
 * declaration, and merges them in that order.
 */
using IronBug.DomainValidation;
using TelroZa.Relatorios;
using ParceiroRural.Domain.AnalisesCelulaDigitacao;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.DeclaracoesDeResponsabilidadeAmbiental;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Kits;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Validations;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class AnaliseCelulaFormalizacaoController : BaseController
    {
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Produces the environmental-responsibility declaration bytes, which are appended last to
        /// the signature kit.
        /// </summary>
        private readonly IGeradorDeDeclaracaoDeResponsabilidadeAmbiental _geradorDeDeclaracaoDeResponsabilidadeAmbiental;

        public AnaliseCelulaFormalizacaoController(
            IParceiroRuralContext context,
            IGeradorDeDeclaracaoDeResponsabilidadeAmbiental geradorDeDeclaracaoDeResponsabilidadeAmbiental)
        {
            _context = context;
            _geradorDeDeclaracaoDeResponsabilidadeAmbiental = geradorDeDeclaracaoDeResponsabilidadeAmbiental;
        }

        public ActionResult Index(int id)
        {
            // Eager-loads the loan type and the mortgage graph (registry office, degrees,
            // intervening parties) that the view renders. AsNoTracking keeps these entities out of
            // change tracking, so nothing loaded here is saved.
            var proposta = _context.Propostas
                .Include(q => q.TipoDeEmprestimo)
                .Include(q => q.Hipotecas)
                .Include(q => q.Hipotecas.Select(h => h.Matricula.Oficio))
                .Include(q => q.Hipotecas.Select(h => h.Graus))
                .Include(q => q.Hipotecas.Select(h => h.Intervenientes))
                .AsNoTracking()
                .FirstOrDefault(q => q.Id == id);

            // Reloads the stored user by the id the base controller exposes; both the validator
            // and the view receive this entity.
            var usuario = _context.Usuarios.Find(Usuario.Id);

            // ValidateStopWhenError halts at the first failing rule. The proposal's properties are
            // dereferenced below only after this check passes.
            var validacao = new PodeAcessarAnaliseCelulaFormalizacao(proposta, usuario).ValidateStopWhenError();
            if (!validacao.IsValid)
            {
                MensagemDeErro(validacao.Message);
                return RedirectToAction("Index", "Dashboard");
            }

            ViewBag.UsuarioCompleto = usuario;
            ViewBag.CodigoDoTipoDeRecurso = _context.CodigosTipoDeRecurso.Find(proposta.TipoDeEmprestimo.TipoDeRecurso);
            // True when any politically-exposed-person record has the associate's document.
            ViewBag.PessoaPoliticamenteExposta = _context.PessoasPoliticamenteExpostas.Any(q => q.Documento == proposta.Associado.Documento);
            // Lists attachments whose requirement is visible in the data-entry cell and that are
            // linked, by this same id, to the proposal or to the technical, Sureg or
            // data-entry-cell analysis.
            ViewBag.Anexos = _context.Anexos.Where(q => q.AnexoNecessario.VisivelNaCelulaDeDigitacao &&
                (q.PropostasAnexo.Any(a => a.IdProposta == id) || 
                 q.AnalisesTecnicaAnexo.Any(a => a.IdAnaliseTecnica == id) || 
                 q.AnalisesSuregAnexo.Any(a => a.IdAnaliseSureg == id) || 
                 q.AnalisesCelulaDigitacaoAnexo.Any(a => a.IdAnaliseCelulaDigitacao == id)));
            
            return View(proposta);
        }

        public async Task<ActionResult> BaixarKitAssinaturaEletronica(int id)
        {
            var proposta = await _context.Propostas.FindAsync(id);
            if (proposta == null)
            {
                MensagemDeErro("Essa proposta não existes");
                return RedirectToAction("Index", new { id });
            }

            var kit = proposta.Kit;
            if (kit == null)
            {
                MensagemDeErro("Não existem arquivos para serem gerados!");
                return RedirectToAction("Index", new { id });
            }

            var anexos = kit.KitsAnexo.Select(a => a.Anexo);
            // Union drops attachments already present by the type's equality, so an attachment
            // shared by the kit and the proposal is merged only once.
            anexos = anexos.Union(proposta.Anexos());

            // The data-entry analysis is optional, so its attachments are added only when it
            // exists and has at least one.
            if (proposta.AnaliseCelulaDigitacao != null && proposta.AnaliseCelulaDigitacao.AnalisesCelulaDigitacaoAnexo.Any())
            {
                anexos = anexos.Union(proposta.AnaliseCelulaDigitacao.AnalisesCelulaDigitacaoAnexo.Select(a => a.Anexo));
            }

            // Keeps only active, non-deleted attachments whose requirement is PDF-mandatory and
            // flagged for the signature kit, and that carry a file. The loop below dereferences
            // Arquivo without a null check.
            anexos = anexos.Where(q => q.AnexoNecessario.Ativo &&
                                       !q.AnexoNecessario.Excluido &&
                                       q.AnexoNecessario.ObrigatorioPdf &&
                                       q.AnexoNecessario.DeveSerAnexadoAoKitAssinaturaEletronica &&
                                       q.Arquivo != null);

            var conteudo = new List<byte[]>();
            foreach (var anexo in anexos)
            {
                // File content is loaded on demand before Binario is read.
                await anexo.Arquivo.CarregarAsync();
                var temp = anexo.Arquivo.Binario.ToArray();

                if (anexo.AnexoNecessario.AdicionarCodigoPropostaQuandoPdf)
                {
                    // If stamping the proposal code throws, the exception is ignored and the
                    // attachment is still added.
                    try
                    {
                        PdfHelper.AdicionarCodigoDaProposta(ref temp, proposta.Id);
                    }
                    catch { }
                }

                conteudo.Add(temp);
            }
             
            var bytesDaProposta = new RelatorioPropostaDeclaracoes(id).GetBytes();
            // Unlike the attachments, a stamping failure on the report is not caught and aborts
            // the download.
            PdfHelper.AdicionarCodigoDaProposta(ref bytesDaProposta, proposta.Id);
            conteudo.Add(bytesDaProposta);
            
            var declaracaoResponsabilidadeAmbiental = _geradorDeDeclaracaoDeResponsabilidadeAmbiental.Gerar(proposta.Id);
            conteudo.Add(declaracaoResponsabilidadeAmbiental);

            // Drops null or empty byte arrays, such as a declaration generator returning nothing,
            // so the merge receives only real content.
            conteudo = conteudo.Where(q => q != null && q.Length != 0).ToList();

            // Reached only when every part was null or empty, including the report and the
            // declaration.
            if (!conteudo.Any())
            {
                MensagemDeErro("Não existem arquivos para serem gerados!");
                return RedirectToAction("Index", new { id });
            }

            // Parts are merged in list order: attachments, then the report, then the declaration.
            var merge = PdfHelper.Merge(conteudo);
            return PdfFile(merge, $"Kit assinatura eletrônica {id}.pdf");
        }

        public ActionResult AguardandoEnvioDeDocumentosDaFormalizacao(int id)
        {
            var proposta = _context.Propostas.Find(id);
            var usuario = _context.Usuarios.Find(Usuario.Id);

            // Same gate as Index, using the validator for the stage that waits on formalization
            // documents.
            var validacao = new PodeAcessarEnvioDeDocumentosDaFormalizacao(proposta, usuario).ValidateStopWhenError();
            if (!validacao.IsValid)
            {
                MensagemDeErro(validacao.Message);
                return RedirectToAction("Index", "Dashboard");
            }

            return View(proposta);
        }

        public ActionResult AnaliseDeDocumentosDaFormalizacao(int id)
        {
            var proposta = _context.Propostas.Find(id);
            var usuario = _context.Usuarios.Find(Usuario.Id);

            // Same gate again, using the validator for the document-analysis stage.
            var validacao = new PodeAcessarAnaliseDeDocumentosDaFormalizacao(proposta, usuario).ValidateStopWhenError();
            if (!validacao.IsValid)
            {
                MensagemDeErro(validacao.Message);
                return RedirectToAction("Index", "Dashboard");
            }

            return View(proposta);
        }
    }
}
