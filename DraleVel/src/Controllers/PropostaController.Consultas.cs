/*
 * Serves the read-side pages and simple status actions for a single proposal: a details screen
 * with its related data, a PDF printout, a Word opinion document, searches, history views and a
 * list of the same associate's other active proposals. Reads go through two data contexts, the
 * newer `_context` and `_oldContext`, and several actions hand the work to business-layer calls or
 * action classes. Most actions catch `ExpectedException`, store its text in TempData through
 * `MensagemErro` and then redirect. Redirects back to the caller are only followed when
 * `EhEnderecoDaAplicacao` confirms the address has the current request's scheme and server.
 */
using ParceiroRural.Domain;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Bacens;
using ParceiroRural.Domain.Context;
using DraleVel.Domain.Excecoes;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas;
using System;
using System.Data.Entity;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.ViewModels.Historicos;
using DraleVel.Models;
using TelroZa.BLL;
using TelroZa.Context;
using TelroZa.Relatorios;
using PrivatraUtil3.Linq;
using ParceiroRural.Context;
using DraleVel.Domain.Digitacao;
using ParceiroRural.Domain.MundoAtual;
using System.Threading.Tasks;

using TelroZa.BLL.Acoes.AcoesDeAnalises;
using TelroZa.BLL.Acoes.AcoesKit;
using Historico = ParceiroRural.Domain.Historicos.Historico;

namespace DraleVel.Controllers
{
    public sealed partial class PropostaController : BaseController
    {
        public ActionResult Details(int id)
        {
            // Loads the proposal and its analysis, associate, loan type, crop, guarantees,
            // guarantors and mortgage graph in one eager query, so the view can walk these
            // navigations without further lazy loads.
            var proposta =
                _context.Propostas
                    .Include(q => q.AnaliseSureg.Colaborador)
                    .Include(q => q.Associado.UnidadeDeAtendimento)
                    .Include(q => q.TecnicoAgronomo)
                    .Include(q => q.CapacidadeDePagamento)
                    .Include(q => q.TipoDeEmprestimo)
                    .Include(q => q.TipoDeCultivar)
                    .Include(q => q.TipoDeSubcultura.TipoDeCultura)
                    .Include(q => q.Garantias)
                    .Include(q => q.Avalistas)
                    .Include(q => q.Hipotecas)
                    .Include(q => q.Hipotecas.Select(h => h.Matricula.Oficio))
                    .Include(q => q.Hipotecas.Select(h => h.Graus))
                    .Include(q => q.Hipotecas.Select(h => h.Intervenientes))
                    .FirstOrDefault(q => q.Id == id);

            if (proposta == null)
                return RedirectToAction("NotFound", "Error");

            // The current-world associate record is matched by checking account number, not by id,
            // and may be null when there is no match.
            var associado = _context.AssociadosDoMundoAtual.FirstOrDefault(q => q.ContaCorrente == proposta.Associado.ContaCorrente);

            ViewBag.AssociadoMundoAtual = associado;
            ViewBag.UsuarioCompleto = _context.Usuarios.Find(Usuario.Id);

            ViewBag.Timeline = _apresentadorDeTimeline.Apresentar(proposta.Id);
            // The history list is built for the user found just above, so
            // `ViewBag.UsuarioCompleto` must be set before this line.
            ViewBag.Historicos = _geradorDeHistorico.Gerar(proposta.Id, ViewBag.UsuarioCompleto.Id);
            // Looks up the resource-type code using the loan type's `TipoDeRecurso` as the key;
            // the result is null when no code exists for that key.
            ViewBag.CodigoDoTipoDeRecurso = _context.CodigosTipoDeRecurso.Find(proposta.TipoDeEmprestimo.TipoDeRecurso);
            return View(proposta);
        }

        public ActionResult Imprimir(int id)
        {
            try
            {
                // For id 42 the download is named "Proposta 42.pdf".
                var arquivoNome = "Proposta " + id + ".pdf";
                var bytes = new RelatorioPropostaDeclaracoes(id).GetBytes();
                return PdfFile(bytes, arquivoNome);
            }
            catch (ExpectedException e)
            {
                MensagemErro(e);
                // A failed report sends the user back to the proposal's edit screen with the error
                // message.
                return RedirectToAction("Create", new { id });
            }
        }

        public ActionResult Checkout(int id)
        {
            try
            {
                var usuario = _oldContext.Usuarios.First(q => q.Id == Usuario.Id);

                // Checkout runs first, and the proposal is then read again so the routing below
                // sees its state after checkout.
                PropostaBLL.Checkout(id, usuario);

                var proposta = PropostaBLL.Selecionar(id);

                // The checks run in order and the first matching stage decides the screen, so
                // reordering them changes where a proposal in more than one stage lands.
                if (proposta.EstaEmAnaliseSureg())
                    return RedirectToAction("AnaliseSureg", new { id });

                if (proposta.EstaEmAnaliseCelulaDigitacao())
                    return RedirectToAction("Index", "AnaliseCelulaDigitacao", new { id });

                if (proposta.EstaAguardandoLiberacaoDoKit(false)
                    || proposta.EstaComKitLiberado(false)
                    || proposta.EstaAguardandoEnvioDeDocumentosDaFormalizacao() || proposta.FluxoPreFormalisticaBndes())
                    return RedirectToAction("Index", "AnaliseCelulaFormalizacao", new { id });

                if (proposta.EstaEmAnaliseAlcadaCoordenador())
                    return RedirectToAction("Index", "AnaliseCoordenador", new { id });

                // With no stage match, the user goes back to the referring page, but only if it is
                // an absolute URL on this application's scheme and server; otherwise, or after an
                // expected error, the user lands on the index.
                var referer = Request.ServerVariables["HTTP_REFERER"];

                Uri enderecoDeOrigem;
                if (!string.IsNullOrWhiteSpace(referer)
                    && Uri.TryCreate(referer, UriKind.Absolute, out enderecoDeOrigem)
                    && EhEnderecoDaAplicacao(enderecoDeOrigem))
                    return Redirect(referer);
            }
            catch (ExpectedException e)
            {
                MensagemErro(e);
            }

            return RedirectToAction("Index");
        }

        public ActionResult _Checkout(int id)
        {
            // Unlike `Checkout`, this AJAX variant catches nothing, so any exception reaches the
            // caller instead of becoming a TempData message.
            var usuario = _oldContext.Usuarios.First(q => q.Id == Usuario.Id);

            PropostaBLL.Checkout(id, usuario);

            return Json();
        }

        public ActionResult Checkin(int id)
        {
            try
            {
                var usuario = _oldContext.Usuarios.First(q => q.Id == Usuario.Id);
                PropostaBLL.Checkin(id, usuario);
            }
            catch (ExpectedException e)
            {
                MensagemErro(e);
            }

            return RedirectToAction("Index");
        }

        public ActionResult _Checkin(int id)
        {
            var usuario = _oldContext.Usuarios.First(q => q.Id == Usuario.Id);
            // The success message is only set after `Checkin` returns without throwing.
            PropostaBLL.Checkin(id, usuario);
            MensagemInformacao("A proposta foi liberada com sucesso!");

            return Json();
        }

        public ActionResult Historico(int id)
        {
            return View(PropostaBLL.Selecionar(id));
        }

        public async Task<ActionResult> Delete(int id)
        {
            try
            {
                // Any `ExpectedException` from the delete action is shown as an error and the
                // success message is skipped; other exceptions propagate.
                await ExecutarAcao<AcaoExcluirProposta>(id);

                MensagemInformacao("Proposta excluída com sucesso!");
            }
            catch (ExpectedException e)
            {
                MensagemErro(e);
            }

            return RedirectToAction("Index");
        }

        public ActionResult Relatorio()
        {
            return View();
        }

        public ActionResult HistoricoRetorno(int id)
        {
            var listaDeHistorico = _geradorDeHistorico.Gerar(id, Usuario.Id);
            return PartialView(listaDeHistorico);
        }

        public ActionResult AnexosReprovadosEDevolvidos(int id)
        {
            var usuario = _oldContext.Usuarios.First(q => q.Id == Usuario.Id);
            TelroZa.Context.Proposta proposta;
            // The business call also returns the proposal through the out parameter, and that
            // proposal supplies the list of attachments required for analysis.
            var anexos = AnaliseSuregBLL.ListarAnexosReprovadosEDevolvidos(id, usuario, out proposta);
            ViewBag.AnexosNecessarios = proposta.AnexosNecessariosParaAnalise();
            return View(anexos);
        }

        public ActionResult _SearchSingle()
        {
            // A missing "Busca" form field is treated as an empty search, and at most 10 matches
            // are returned.
            var busca = Request.Form["Busca"] ?? "";
            var propostas = PropostaBLL.Buscar(busca).Take(10);
            return View(propostas);
        }

        public ActionResult RetomarDaInatividade(int id)
        {
            // An unknown id is ignored without error, and the user is still sent to the dashboard.
            var proposta = _oldContext.Propostas.FirstOrDefault(q => q.Id == id);

            if (proposta != null)
            {
                proposta.DataDeInatividade = null;
                Generic.Save(_oldContext, proposta);
            }

            return RedirecionarParaDashboard();
        }

        public async Task<ActionResult> EncaminharParaAguardandoAjustes(int id)
        {
            // No try block here, unlike `RetomarDoAjuste`, so an `ExpectedException` is not turned
            // into a message.
            await ExecutarAcao<AcaoEncaminharParaAguardandoAjustes>(id);

            MensagemInformacao("A proposta foi encaminhada para aguardando ajustes!");

            return RedirecionarParaDashboard();
        }

        public async Task<ActionResult> RetomarDoAjuste(int id)
        {
            try
            {
                await ExecutarAcao<AcaoRetomarDoAjuste>(id);

                MensagemInformacao("A proposta foi retomada do status aguardando ajustes!");
            }
            catch (ExpectedException e)
            {
                MensagemErro(e);
            }

            return RedirecionarParaDashboard();
        }

        public ActionResult _OutrasPropostas(int id)
        {
            var p = _oldContext.Propostas.FirstOrDefault(q => q.Id == id);

            // With no proposal, the view gets an empty id list and is rendered as a full view
            // rather than a partial.
            if (p == null)
                return View(new int[] { });

            // The active statuses are cast to int so `Contains` can be compared against the
            // integer `Status` column in the query.
            var status = StatusDaPropostaAgrupado.Ativas.Cast<int>();

            // Gathers proposals from every associate sharing this associate's `Documento`, keeps
            // the active ones and drops the current proposal; the query is deferred and only runs
            // when the view enumerates it.
            var outrasPropostas = _oldContext.Associados.Where(q => q.Documento == p.Associado.Documento)
                        .SelectMany(q => q.Propostas)
                        .Where(q => status.Contains(q.Status))
                        .Select(q => q.Id)
                        .Where(q => q != p.Id);

            return PartialView(outrasPropostas);
        }

        public ActionResult ParecerImpresso(int id)
        {
            return File(_parecerImpresso.Gerar(id), "application/msword");
        }

        public ActionResult Duplicar(int id, int? idRenovacaoSimplificada)
        {
            var novoIdProposta = _duplicadorDeProposta.Duplicar(id, idRenovacaoSimplificada, Usuario.Id);

            // Two history rows are recorded: one on the original marking it as duplicated and one
            // on the copy marking its origin, both with the same `_data` timestamp and saved
            // together by the single `SaveChanges` below.
            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                Data = _data,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.PropostaDuplicada

            });

            _context.Historicos.Add(new Historico
            {
                IdProposta = novoIdProposta,
                Data = _data,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.PropostaOriginadaDeDuplicacao

            });

            _context.SaveChanges();

            return RedirectToAction("Create", new { id = novoIdProposta });
        }

        private void CarregarEncargos(TelroZa.Context.Proposta proposta)
        {
            if (proposta == null)
                return;

            // Credit-note loan types get 30 and all others 15; when the proposal is null,
            // `ViewBag.PorcentagemDeEncargos` is left unset.
            ViewBag.PorcentagemDeEncargos = proposta.TipoEmprestimo.CedulaDeProdutorRural ? 30 : 15;
        }

        public async Task<ActionResult> AtualizarGrupo(int id)
        {
            var proposta = _context.Propostas.FirstOrDefault(q => q.Id == id);
            if (proposta != null)
            {
                var documento = proposta.Associado.Documento;
                // Refreshes the Bacen data keyed by the associate's document; an unknown id skips
                // the refresh and still redirects.
                await _jobAtualizarBacen.AtualizarAsync(documento);
            }

            var urlReferrer = Request.UrlReferrer;
            return (urlReferrer != null && EhEnderecoDaAplicacao(urlReferrer)) ? Redirect(urlReferrer.ToString()) : RedirecionarParaDashboard();
        }

        private bool EhEnderecoDaAplicacao(Uri endereco)
        {
            return endereco != null
                && endereco.IsAbsoluteUri
                && Request.Url != null
                && Uri.Compare(endereco, Request.Url, UriComponents.SchemeAndServer, UriFormat.SafeUnescaped, StringComparison.OrdinalIgnoreCase) == 0;
        }

        private TAcao CriarAcao<TAcao>(int idProposta) where TAcao : AcaoDeAnalise
        {
            var usuario = _oldContext.Usuarios.First(q => q.Id == Usuario.Id);

            // Builds the action through its constructor taking the proposal id and the user
            // entity; `TAcao` must declare a public constructor with those parameters, or
            // `Activator` throws at runtime.
            return (TAcao)Activator.CreateInstance(typeof(TAcao), idProposta, usuario);
        }

        public void MensagemErro(string mensagem)
        {
            // TempData keeps the text across one redirect, which is why the actions above can set
            // it and then redirect.
            TempData[ChaveMensagem] = TratarMensagem(mensagem);
        }

        public void MensagemErro(Exception exception)
        {
            if (exception == null)
                return;

            // Only one level of inner exception is appended; "Falhou" with the inner message
            // "Timeout" becomes "Falhou<br/>Timeout" before `TratarMensagem` processes it.
            var str = exception.Message;

            if (exception.InnerException != null)
                str += "<br/>" + exception.InnerException.Message;

            MensagemErro(str);
        }
    }
}
