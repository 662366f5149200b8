/*
 * Base class for the MVC controllers in this program, wrapping every action with session checks,
 * permission checks, notification data for the layout and error handling. The constructor pulls
 * its services from the MVC dependency resolver, so derived controllers need no constructor
 * arguments. Before an action runs, OnAuthorization rejects requests that have no authenticated
 * user with a session user, and OnActionExecuting validates permissions and the session, then
 * fills ViewBag with the user, menu, CSRF token and notification counts. OnException logs
 * failures, emails support and turns errors into either a redirect or a JSON reply. The protected
 * helpers give subclasses file downloads, cookie flash messages and common redirects.
 */
using IronBug.Helpers;
using IronBug.Web.Helpers;
using Newtonsoft.Json;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using DraleVel.Domain.Excecoes;
using ParceiroRural.Domain.Facade;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.PendenciasDeAnexo;
using ParceiroRural.Domain.RecursosLiberados;
using ParceiroRural.Domain.Revendas;
using ParceiroRural.Domain.Autenticacao;
using ParceiroRural.Domain.ViewModels;
using AntiCSRF;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Security.Principal;
using System.Web.Mvc;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Lojistas;
using DraleVel.Componentes;
using DraleVel.Components;
using DraleVel.Permissoes;
using DraleVel.Services;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Configuracoes;

namespace DraleVel.Controllers
{
    /// <summary>
    /// These attributes are inherited by every derived controller, and session state is disabled,
    /// so per-user data comes from the session services rather than from ASP.NET session.
    /// </summary>
    [Authorize]
    [HasPermission]
    [SessionState(System.Web.SessionState.SessionStateBehavior.Disabled)]
    public abstract class BaseController : Controller
    {
        private readonly IUserSessionService _userSessionService;
        private readonly SessionService _sessionService;
        private readonly IParceiroRuralContext _context;
        private readonly IListadorDePendenciaDeAnexosVencidos _listadorDePendenciaDeAnexosVencidos;
        private readonly IListadorDePendenciasDeAjustesVencidos _listadorDePendenciasDeAjustesVencidos;
        private readonly IListadorDePropostasDentroDoPrazoDeLiberacao _listadorDePropostasDentroDoPrazoDeLiberacao;
        private readonly IGerenciadorDeSessaoDeUsuario _gerenciadorDeSessaoDoUsuario;
        private readonly IConfiguracoes _configuracoes;

        /// <summary>
        /// Each service is resolved once per controller instance, and every filter method below
        /// reads these fields instead of resolving again.
        /// </summary>
        protected BaseController()
        {
            _userSessionService = DependencyResolver.Current.GetService<IUserSessionService>();
            _sessionService = DependencyResolver.Current.GetService<SessionService>();
            _context = DependencyResolver.Current.GetService<IParceiroRuralContext>();
            _listadorDePendenciaDeAnexosVencidos = DependencyResolver.Current.GetService<IListadorDePendenciaDeAnexosVencidos>();
            _listadorDePendenciasDeAjustesVencidos = DependencyResolver.Current.GetService<IListadorDePendenciasDeAjustesVencidos>();
            _listadorDePropostasDentroDoPrazoDeLiberacao = DependencyResolver.Current.GetService<IListadorDePropostasDentroDoPrazoDeLiberacao>();
            _gerenciadorDeSessaoDoUsuario = DependencyResolver.Current.GetService<IGerenciadorDeSessaoDeUsuario>();
            _configuracoes = DependencyResolver.Current.GetService<IConfiguracoes>();
        }

        /// <summary>
        /// Returns null for anonymous requests even when the user session service holds a user. The
        /// null-conditional also gives null when the service could not be resolved.
        /// </summary>
        public ISessionUser SessionUser
        {
            get
            {
                if (!IsUserAuthenticated)
                    return null;

                return _userSessionService?.User;
            }

        }

        protected bool IsUserAuthenticated => User.Identity.IsAuthenticated;

        /// <summary>
        /// Session user used by the filters and notification queries below; it is a different
        /// source from SessionUser and is not gated on authentication.
        /// </summary>
        protected UsuarioSessao Usuario => _sessionService.Usuario;

        protected override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // With no session user there is nothing to validate or fill in, so the default
            // pipeline runs unchanged; OnAuthorization decides separately whether anonymous access
            // is allowed.
            if (_sessionService.Usuario == null)
            {
                base.OnActionExecuting(filterContext);
                return;
            }
            // Switches configuration reads to cached values before the
            // IdUnidadesPilotoParaFluxoNovo and alert-day settings are read later in this request.
            _configuracoes.UsarCache();
            var ehUsuarioPermitido = new ValidadorPermissao(_sessionService.Usuario, filterContext);

            if (!ehUsuarioPermitido.RequisicaoPermitida)
            {
                // Only sets the result; execution continues. A redirect is not a ViewResultBase,
                // so the session check below still runs and can replace this redirect with a login
                // redirect.
                filterContext.Result =
                    new RedirectToRouteResult("Default",
                        new System.Web.Routing.RouteValueDictionary { { "Controller", "Dashboard" }, { "Action", "Index" } });
            }

            // AJAX calls and requests whose result is already a view skip the session check and
            // the ViewBag setup, since no layout will be rendered for them.
            if (filterContext.RequestContext.HttpContext.Request.IsAjaxRequest() || filterContext.Result is ViewResultBase)
                return;

            var controller = RouteData.Values["controller"].ToString();
            var action = RouteData.Values["action"].ToString();

            // A failed session check logs the user out unless the request targets the Account
            // controller, which keeps the login pages reachable, or the user is a super
            // administrator.
            if (!_gerenciadorDeSessaoDoUsuario.Checar() && controller != "Account" && !Usuario.ESuperAdministrador)
            {
                _userSessionService.UnloadIdentity();
                if (Request.IsAjaxRequest())
                {
                    Response.ClearContent();
                    // AJAX callers get a JSON body flagged as unauthenticated instead of an HTML
                    // redirect they could not follow.
                    filterContext.Result = UnauthenticatedJson();
                    return;
                }
                filterContext.Result = RedirectToLogin();
                return;
            }


            var usuario = _sessionService.Usuario;
            ViewBag.Usuario = _sessionService.Usuario;
            ViewBag.Controller = controller;
            ViewBag.Action = action;
            ViewBag.Menu = _sessionService.Menu;
            // The token is derived from the user's email and name, so views can embed a per-user
            // value in their forms.
            ViewBag.AntiCrsf = AntiCSRFToken.GenerateToken(usuario.Email, usuario.Nome);
            // The setting is a comma-separated list of ids, e.g. "3,7" becomes [3, 7]. Any entry
            // that is not an integer makes int.Parse throw here, before the action runs.
            ViewBag.IdUnidadesPilotoParaFluxoNovo = _configuracoes.IdUnidadesPilotoParaFluxoNovo.Split(',').Select(int.Parse).ToList();
            ListagemDeNotificacoes();

        }

        /// <summary>
        /// The total is reset to 0 before ListagemDeMensagens adds the message count, and the four
        /// alert lists are added afterwards, so the badge is the sum of all five sources.
        /// </summary>
        private void ListagemDeNotificacoes()
        {
            ViewBag.QuantidadeDeNotificacoes = 0;

            ListagemDeMensagens();

            var recursosLiberados = CompilarRecursosLiberados();
            // Three lists of proposal ids are loaded: attachments past due and adjustments past
            // due for this user id, and proposals within their release window for the user's
            // units.
            var idsPropostasComAnexoVencidos = _listadorDePendenciaDeAnexosVencidos.Listar(Usuario.Id).Select(q => q.Id).ToList();
            var idsPropostasComAjustesVencidos = _listadorDePendenciasDeAjustesVencidos.Listar(Usuario.Id).Select(q => q.Id).ToList();
            var idsPropostasDentroDoPrazoDeLiberacao = _listadorDePropostasDentroDoPrazoDeLiberacao.Listar(Usuario.ECriadorProposta, Usuario.IdsDasUnidades.ToArray()).Select(q => q.Id).ToList();

            ViewBag.RecursosLiberados = recursosLiberados;
            ViewBag.PendenciaDeAnexosVencidos = idsPropostasComAnexoVencidos;
            ViewBag.PendenciasDeAjustesVencidos = idsPropostasComAjustesVencidos;
            ViewBag.AlertasSobrePropostasDentroDoPrazoDeLiberacao = idsPropostasDentroDoPrazoDeLiberacao;

            ViewBag.QuantidadeDeNotificacoes += recursosLiberados.Count + idsPropostasComAnexoVencidos.Count + idsPropostasComAjustesVencidos.Count + idsPropostasDentroDoPrazoDeLiberacao.Count;
        }

        /// <summary>
        /// Users who do not create proposals get no released-resource alerts. Formalization cell
        /// owners also see proposals in release analysis, while other creators only see those
        /// awaiting the checklist.
        /// </summary>
        private List<int> CompilarRecursosLiberados()
        {
            if (!Usuario.ECriadorProposta)
                return new List<int>();

            var quantidadeDeDiasParaAlertarSobreVencimentoDoPrazoDoRecursoLiberado = _configuracoes.QuantidadeDeDiasParaAlertarSobreVencimentoDoPrazoDoRecursoLiberado;

            var statuses = Usuario.EResponsavelCelulaFormalizacao
                ? new[] { StatusDaProposta.AguardandoEnvioDoChecklist, StatusDaProposta.AnaliseDeLiberacao }
                : new[] { StatusDaProposta.AguardandoEnvioDoChecklist };

            // DbFunctions makes Entity Framework compute the deadline as Data plus Prazo days in
            // SQL and compare it with today. Example: Data on the 1st with Prazo 10 gives the
            // 11th; on the 8th the difference is 3, included when the setting is 5 or more.
            // Overdue resources give negative differences and are always included.
            var recursosLiberado = _context.RecursosLiberados.Where(q => statuses.Contains(q.Proposta.Status) && DbFunctions.DiffDays(DateTime.Today, DbFunctions.AddDays(q.Data, q.Prazo)) <= quantidadeDeDiasParaAlertarSobreVencimentoDoPrazoDoRecursoLiberado);
            // Copied into a local so the Contains filter below can be translated into the SQL
            // query.
            var idsDasUnidades = Usuario.IdsDasUnidades;
            return
                recursosLiberado
                    .Where(q => idsDasUnidades.Contains(q.Proposta.IdUnidadeAtendimento))
                    .Select(q => q.IdProposta)
                    .ToList();
        }

        private void ListagemDeMensagens()
        {
            // A user id of 0 returns before ViewBag.Mensagens is assigned, so the count stays
            // unchanged and views get no message list.
            if (Usuario.Id == 0)
                return;

            // Only unread messages, where Data is null, are taken. Grouping by text collapses
            // repeated texts into one entry, so identical notifications count once.
            List<string> mensagens =
                _context.Mensagens
                    .Where(q => q.IdUsuario == Usuario.Id && q.Data == null)
                    .GroupBy(q => q.Texto)
                    .Select(q => q.Key)
                    .ToList()
            ;

            // The first list is already in memory, so Union runs there and also removes texts that
            // appear in both tables before the count is added.
            mensagens =
                mensagens.Union(
                    _context.MensagensDaPrePropostaDoLojista
                        .Where(q => q.IdUsuario == Usuario.Id && q.Data == null)
                        .GroupBy(q => q.Texto)
                        .Select(q => q.Key)
                ).ToList();

            ViewBag.Mensagens = mensagens;
            ViewBag.QuantidadeDeNotificacoes += mensagens.Count;

        }

        /// <summary>
        /// Unauthorized requests clear the principal and end with a JSON reply or a login redirect;
        /// base.OnAuthorization runs only for authorized ones.
        /// </summary>
        protected override void OnAuthorization(AuthorizationContext filterContext)
        {
            if (!IsRequestAuthorized(filterContext))
            {
                HttpContext.User = null;
                if (Request.IsAjaxRequest())
                {
                    Response.ClearContent();
                    filterContext.Result = UnauthenticatedJson();
                    return;
                }
                filterContext.Result = RedirectToLogin();
                return;
            }
            base.OnAuthorization(filterContext);
        }

        private bool IsRequestAuthorized(AuthorizationContext filterContext)
        {
            // An authenticated identity alone is not enough; a session user must also exist.
            if (IsUserAuthenticated && Usuario != null)
                return true;

            var action = filterContext.ActionDescriptor;
            bool hasAuthorizeAttribute = ControllerHelper.IsDefinedInActionOrController<AuthorizeAttribute>(action, true);
            bool hasAllowAnonymousAttribute = ControllerHelper.IsDefinedInActionOrController<AllowAnonymousAttribute>(action, true);
            // Without a valid user, the request passes only when no Authorize attribute applies to
            // the action or its controller, or when AllowAnonymous is present.
            return !hasAuthorizeAttribute || hasAllowAnonymousAttribute;
        }

        protected JsonResult UnauthenticatedJson()
        {
            return Json(new JsonData(null)
            {
                Status = false,
                Authenticated = false
            });
        }

        private ActionResult RedirectToLogin()
        {
            string returnUrl = null;

            // The current path and query become the return URL, except for a missing URL or the
            // site root, which pass null.
            if (!(Request.Url == null || Request.Url.PathAndQuery == "/"))
                returnUrl = Request.Url.PathAndQuery;

            return RedirectToLogin(returnUrl);
        }

        protected ActionResult RedirectToLogin(string returnUrl)
        {
            // Debug builds send users to the LogOn action, other builds to the Belterel action;
            // both carry the same return URL.
            return App.IsInDebug()
                ? (ActionResult)RedirectToAction("LogOn", "Account", new { ReturnUrl = returnUrl })
                : RedirectToAction("Belterel", "Account", new { ReturnUrl = returnUrl });
        }

        protected override void OnException(ExceptionContext filterContext)
        {
            // In debug builds the exception is left unhandled, so no log, email, redirect or JSON
            // reply is produced here.
            if (App.IsInDebug())
                return;

            bool isAjax = filterContext.RequestContext.HttpContext.Request.IsAjaxRequest();

            Exception exception = filterContext.Exception;
            var expectedException = exception as ExpectedException;
            bool isExpectedException = (expectedException) != null;


            // An exception whose stack trace passes through FindView is treated as a missing view
            // and answered with the not-found page rather than the error page.
            bool isFindView = exception.StackTrace.Contains("FindView");

            if (!isExpectedException)
            {
                // The request details are logged inside a try block because reading Usuario.Email
                // throws when there is no session user; the catch lets the error log below still
                // be written.
                try
                {
                    Log.Information("Usuário: {NomeDoUsuario}", Usuario.Email);
                    Log.Information("URL: {Url}", filterContext.HttpContext.Request.Url);
                    Log.Information("QueryString: {QueryString}", filterContext.HttpContext.Request.QueryString.Cast<(string key, string value)>().Select(q => $"{q.key}: {q.value}\n"));
                    Log.Information("Form: {Form}", filterContext.HttpContext.Request.Form.Cast<(string key, string value)>().Select(q => $"{q.key}: {q.value}\n"));
                }
                catch
                {
                    // ignored
                }

                Log.Error(exception, "Erro recuperado pelo BaseController");
            }

            string mensagemCompleta = exception.Message;

            // This block is skipped only when the exception is expected, the request is AJAX and
            // the stack trace holds FindView. Otherwise support is emailed, a flash error cookie
            // is set (without text for missing views) and the result becomes a redirect.
            if (!isExpectedException || !isAjax || !isFindView)
            {
                filterContext.ExceptionHandled = true;
                SendErrorMail(filterContext);
                MensagemDeErro(isFindView ? null : mensagemCompleta);
                filterContext.Result = isFindView ? RedirecionarParaNotFound() : RedirecionarParaErro();
            }

            // For AJAX requests any redirect set above is replaced by a JSON error with status
            // 200, so client scripts read the failure from the body.
            if (!isAjax)
                return;

            filterContext.RequestContext.HttpContext.Response.ClearContent();
            filterContext.RequestContext.HttpContext.Response.StatusCode = 200;
            filterContext.ExceptionHandled = true;
            filterContext.Result = ExceptionJson(exception);
        }

        private void SendErrorMail(ExceptionContext filterContext)
        {
            if (App.IsInDebug())
                return;

            UsuarioSessao usuario = _sessionService.Usuario;
            Exception exception = filterContext.Exception;
            object controller = filterContext.RouteData.Values["controller"];
            object action = filterContext.RouteData.Values["action"];
            // A missing id becomes an empty segment, e.g. Proposta/Editar with no id gives a link
            // ending in a slash.
            object id = filterContext.RouteData.Values["id"] ?? "";

            var recipients = new List<Usuario>()
            {
                new Usuario
                {
                    Nome = "Equipe de Suporte",
                    Email = "suporte@mail.example"
                }
            };

            var url = $"https://parceirorural.example/{controller}/{action}/{id}";
            string message = $"<a href=\'{url}\'>{url}</a><br/>";
            message += "<strong>Usuário</strong>";
            message += $"Id: {usuario?.Id}";
            message += $"Email: {usuario?.Email}";
            message += $"{exception.Message}<br/>";
            // Nl2Br turns the stack trace's line breaks into HTML breaks for the email body.
            message += $"{exception.StackTrace.Nl2Br()}";

            var enviador = DependencyResolver.Current.GetService<IEnviadorDeEmail>();
            enviador.Enviar(recipients, "ERRO no parceiro rural", message);

        }

        private JsonResult ExceptionJson(Exception exception)
        {
            var message = exception.Message;

            var errorModel = new Dictionary<string, object>();
            // Entries from exception.Data are copied with their keys converted to strings, so
            // callers can attach structured details to the JSON reply.
            foreach (var key in exception.Data.Keys)
            {
                errorModel[key.ToString()] = exception.Data[key];
            }

            var expectedException = exception as ExpectedException;

            // Expected exceptions keep their own message for the user. Others get a marker prefix
            // and debug details in debug builds, or a generic apology in other builds.
            if (expectedException == null)
            {
                message = "$EXCEPTION:\n" + message;

                if (App.IsInDebug())
                {
                    errorModel["Exception"] = GetExceptionDebugData(exception);
                }
                else
                {
                    message = "Ocorreu um erro durante o processo de requisição.\nNão se preocupe um e-mail já foi enviado para equipe de desenvolvimento.";
                }
            }

            return Json(new JsonData(null)
            {
                Status = false,
                Message = message,
                Data = errorModel
            });
        }

        /// <summary>
        /// Recurses through InnerException, nesting each inner exception under the "InnerException"
        /// key of its outer one.
        /// </summary>
        private static object GetExceptionDebugData(Exception exception)
        {
            var exceptionData = new Dictionary<string, object>
            {
                ["Message"] = exception.Message,
                ["StackTrace"] = exception.StackTrace
            };
            if (exception.InnerException != null)
            {
                exceptionData["InnerException"] = GetExceptionDebugData(exception.InnerException);
            }
            return exceptionData;
        }

        protected FileResult ExcelFile(byte[] fileContents, string fileDownloadName)
        {
            // An empty report throws instead of returning a file, so the user sees the error path
            // handled by OnException.
            if (fileContents.Length == 0)
            {
                throw new Exception("Esse relatório não tem dados suficientes para ser gerado");
            }

            // since content-disposition header don't like this character (used by encoderVersion 'dd/MM/yyyy')
            fileDownloadName = fileDownloadName.Replace('/', '-');
            // The file is sent with the application/xls content type and the cleaned download
            // name.
            return File(fileContents, "application/xls", fileDownloadName);
        }

        protected FileResult PdfFile(byte[] fileContents, string fileDownloadName)
        {
            if (fileContents.Length == 0)
            {
                throw new Exception("Esse relatório não tem dados suficientes para ser gerado");
            }

            // since content-disposition header don't like this character (used by encoderVersion 'dd/MM/yyyy')
            fileDownloadName = fileDownloadName.Replace('/', '-');
            // Same checks as ExcelFile, but sent with the PDF content type.
            return File(fileContents, "application/pdf", fileDownloadName);
        }

        protected static void MensagemDeSucesso(string mensagem)
        {
            // Stores the message in a cookie as JSON with tipo set to true for success; each call
            // replaces any message already stored.
            CookieFacade.Mensagem = JsonConvert.SerializeObject(new
            {
                tipo = true,
                mensagem
            });
        }

        protected static void MensagemDeErro(string mensagem)
        {
            // Same cookie as MensagemDeSucesso with tipo false. OnException passes null here for
            // missing views, so the stored mensagem is null.
            CookieFacade.Mensagem = JsonConvert.SerializeObject(new
            {
                tipo = false,
                mensagem
            });
        }

        protected ActionResult RedirecionarParaErro()
        {
            // Used by OnException for errors that are not missing views.
            return RedirectToAction("Index", "Error");
        }

        protected ActionResult RedirecionarParaDashboard()
        {
            return RedirectToAction("Index", "Dashboard");
        }

        protected ActionResult RedirecionarParaNotFound()
        {
            // Used by OnException when the failure came from view lookup.
            return RedirectToAction("Index", "NotFound");
        }

    }
}
