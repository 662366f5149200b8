/*
 * Lets a user upload files for the pending attachments of a proposal. The proposal and the full
 * user record come from the older data context, and the history entry is written through the newer
 * one. GET shows the proposal only while the user may still analyse its pending attachments.
 * Otherwise it makes sure a completion history entry exists and sends the user to the dashboard.
 * POST collects the uploaded files, passes them to PendenciaAnexoBLL.AtualizarReenvios, and always
 * redirects back to the GET page for the same proposal.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using DraleVel.Domain.Excecoes;
using TelroZa.BLL;
using TelroZa.Context;
using PrivatraUtil3;

namespace DraleVel.Controllers
{
    public sealed class PendenciaAnexoController : PrivatraController
    {
        /// <summary>
        /// The older data context, used for the proposal and user lookups and by
        /// PropostaBLL.Selecionar.
        /// </summary>
        private readonly ParceiroRuralDataContext _oldContext;
        /// <summary>
        /// The newer context, used here only to read and add history entries.
        /// </summary>
        private readonly ParceiroRural.Domain.Context.IParceiroRuralContext _context;

        public PendenciaAnexoController(ParceiroRuralDataContext oldContext, ParceiroRural.Domain.Context.IParceiroRuralContext context)
        {
            _oldContext = oldContext;
            _context = context;
        }

        public ActionResult Index(int id)
        {
            var proposta = PropostaBLL.Selecionar(id, _oldContext);
            // First throws if the active user's id has no row, so the page fails rather than
            // continuing without a user.
            var usuarioCompleto = _oldContext.Usuarios.First(q => q.Id == UsuarioAtivo.Id);

            if (!proposta.PodeEfetuarAnaliseDosAnexosPendentes(usuarioCompleto))
            {
                // Looks for the most recent history row whose Status equals the completion action;
                // only whether one exists is used.
                var historicoFinalizado = _context.Historicos
                                                 .Where(q => q.IdProposta == id)
                                                 .OrderByDescending(q => q.Data)
                                                 .FirstOrDefault(q => q.Status == (int)ParceiroRural.Domain.Propostas.Enums.AcaoDaProposta.ConcluirAnaliseDosAnexosPendentes);
                // A new completion entry is added and saved only when none was found, so returning
                // to this page does not add another.
                if (historicoFinalizado == null)
                {
                    _context.Historicos.Add(new ParceiroRural.Domain.Historicos.Historico
                    {
                        IdProposta = proposta.Id,
                        Data = DateTime.Now,
                        IdUsuario = UsuarioAtivo.Id,
                        AcaoDaProposta = ParceiroRural.Domain.Propostas.Enums.AcaoDaProposta.ConcluirAnaliseDosAnexosPendentes
                    });

                    _context.SaveChanges();
                }

                MensagemErro("Não existem mais itens para anexar!");
                return RedirectToAction("Index", "Dashboard");
            }
            ViewBag.UsuarioCompleto = usuarioCompleto;
            return View(proposta);
        }

        [HttpPost]
        public async Task<ActionResult> Index(Proposta proposta)
        {
            // A deferred query: the uploaded files are read only when AtualizarReenvios enumerates
            // it. Keys whose file is missing or has zero length are skipped. Each remaining key
            // becomes a PendenciaAnexo whose Id comes from the form key, passed with the
            // "PendenciaAnexo_" prefix to StringHelper.Replace and then ToInt32.
            var pendenciaAnexos = Request.Files.AllKeys
                .Select(key => new { key, arquivo = Request.Files[key] })
                .Where(a => a.arquivo != null && a.arquivo.ContentLength > 0)
                .Select(a => new PendenciaAnexo
                {
                    Id = StringHelper.Replace(a.key, "PendenciaAnexo_").ToInt32(),
                    Anexo = new Anexo
                    {
                        ContentType = a.arquivo.ContentType,
                        NomeArquivo = a.arquivo.FileName,
                        Arquivo = new Arquivo
                        {
                            Binario = ImageHelper.ToByteArray(a.arquivo.InputStream)
                        }
                    }
                });

            // Only ExpectedException is turned into a user message; any other exception propagates
            // out of the action.
            try
            {
                var usuarioCompleto = _oldContext.Usuarios.First(q => q.Id == UsuarioAtivo.Id);
                await PendenciaAnexoBLL.AtualizarReenvios(proposta.Id, pendenciaAnexos, usuarioCompleto);
            }
            catch (ExpectedException ex)
            {
                MensagemErro(ex.Message);
                return RedirectToAction(nameof(Index), new { id = proposta.Id });
            }

            MensagemInformacao("Anexo atualizado com sucesso!");
            return RedirectToAction(nameof(Index), new { id = proposta.Id });
        }
    }
}
