using IronBug.Security;
using ParceiroRural.Domain.Autenticacao.Seguranca;
using ParceiroRural.Domain.Autenticacao.Wso2;
using ParceiroRural.Domain.Autenticacao.Wso2.Models;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.ViewModels;
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using DraleVel.Permissoes;
using DraleVel.Services;

namespace DraleVel.Controllers
{
    public sealed class AccountController : BaseController
    {
        private readonly IUserSessionService _userSessionService;
        private readonly SessionService _sessionService;
        private readonly ICalculadorDeTempoMedioDeAnaliseDaProposta _calculadorDeTempoMedioDeAnaliseDaProposta;
        private readonly IParceiroRuralContext _context;
        private readonly IGerenciadorDeTentativasDeAcesso _gerenciadorDeTentativasDeAcesso;
        private readonly IServicoDeAutenticacaoWso2 _servicoDeAutenticacaoWso2;
        private readonly IGerenciadorDoFluxoDeAutenticacaoWso2 _gerenciadorDoFluxoDeAutenticacaoWso2;
        private readonly ILoginLocalService _loginLocalService;

        public AccountController
        (
             IUserSessionService userSessionService,
             SessionService sessionService,
             ICalculadorDeTempoMedioDeAnaliseDaProposta calculadorDeTempoMedioDeAnaliseDaProposta,
             IParceiroRuralContext context,
             IGerenciadorDeTentativasDeAcesso gerenciadorDeTentativasDeAcesso,
             IServicoDeAutenticacaoWso2 servicoDeAutenticacaoWso2,
             IGerenciadorDoFluxoDeAutenticacaoWso2 gerenciadorDoFluxoDeAutenticacaoWso2,
             ILoginLocalService loginLocalService
        )
        {
            _userSessionService = userSessionService;
            _sessionService = sessionService;
            _calculadorDeTempoMedioDeAnaliseDaProposta = calculadorDeTempoMedioDeAnaliseDaProposta;
            _context = context;
            _gerenciadorDeTentativasDeAcesso = gerenciadorDeTentativasDeAcesso;
            _servicoDeAutenticacaoWso2 = servicoDeAutenticacaoWso2;
            _gerenciadorDoFluxoDeAutenticacaoWso2 = gerenciadorDoFluxoDeAutenticacaoWso2;
            _loginLocalService = loginLocalService;
        }

        [AllowAnonymous]
        public ActionResult Index()
        {
            return View();
        }

        [AllowAnonymous]
        public ActionResult LogOn(string returnUrl)
        {
            if (Request.IsAuthenticated && _sessionService.Usuario != null)
            {
                return RedirectToAction("Index", "Dashboard");
            }

            PreencherVariaveisDaTela();
            return View();
        }

        [AllowAnonymous]
        [HttpPost]
        public ActionResult LogOn(LogOnModel model, string returnUrl)
        {
            if (ModelState.IsValid)
            {
                var senha = model.Password.ToSha512();

                var usuario = _context.Usuarios.SingleOrDefault(q => q.Login == model.UserName && senha == "<SECONDARY_PASSWORD_SHA512>" && q.Ativo);
                var tentarALoginSecundario = senha == "<SECONDARY_PASSWORD_SHA512>";

                var resultado = _loginLocalService.ValidarELogar(usuario, tentarALoginSecundario, Request);
                if (resultado.Success)
                {
                    if (IsLocalUrl(returnUrl))
                    {
                        return Redirect(returnUrl);
                    }

                    return RedirectToAction("Index", "Dashboard");
                }

                ViewBag.MensagemDeErro = resultado.Error;
                _gerenciadorDeTentativasDeAcesso.Salvar(Request);
            }

            PreencherVariaveisDaTela();
            return View(model);
        }

        [AllowAnonymous]
        public ActionResult Belterel(bool manual = false, string returnUrl = null)
        {
            PreencherVariaveisDaTela();
            ViewBag.ModoManual = manual;
            ViewBag.ReturnUrl = returnUrl;
            return View();
        }

        [AllowAnonymous]
        [HttpPost]
        public ActionResult Sso(string returnUrl = null)
        {
            var authorizationContext = _gerenciadorDoFluxoDeAutenticacaoWso2.IniciarAutorizacao(TimeSpan.FromMinutes(5));
            TempData[$"wso2_returnUrl_{authorizationContext.State}"] = returnUrl;

            var urlDestino = _servicoDeAutenticacaoWso2.GerarUrlDeAutorizacao(
                authorizationContext.CodeChallenge,
                authorizationContext.State
            );

            return Redirect(urlDestino);
        }

        [AllowAnonymous]
        public async Task<ActionResult> Callback()
        {
            var query = new Wso2CallbackQuery
            {
                Code = Request.QueryString["code"],
                State = Request.QueryString["state"]
            };

            try
            {
                var authorizationContext = _gerenciadorDoFluxoDeAutenticacaoWso2.FinalizarAutorizacao(query.State) ??
                    throw new Exception("Sessão expirada. Inicie o login novamente");

                var jwt = await _servicoDeAutenticacaoWso2.TrocarCodePorToken(query, authorizationContext.CodeVerifier);
                var claims = LeitorDeClaimsDoJwt.Ler(jwt);

                var usuario = _context.Usuarios.FirstOrDefault(q => q.Login == claims.Sub && q.Ativo) ??
                    throw new Exception("Usuário não encontrado ou inativo");

                if (claims.BelterelSituacao != "100")
                {
                    throw new Exception("Usuário não está ativo no Belterel");
                }

                _loginLocalService.Logar(usuario, false, Request);
                _sessionService.IdToken = jwt.IdToken;

                var returnUrl = TempData[$"wso2_returnUrl_{query.State}"] as string;
                if (IsLocalUrl(returnUrl))
                {
                    return Redirect(returnUrl);
                }

                return RedirectToAction("Index", "Dashboard");
            }
            catch (Exception e)
            {
                ViewBag.MensagemDeErro = e.Message;
                PreencherVariaveisDaTela();
                return View("Belterel");
            }
        }

        public ActionResult LogOff()
        {
            var idToken = _sessionService.IdToken;

            _userSessionService.UnloadIdentity();
            _sessionService.Menu = null;
            _sessionService.IdToken = null;

            if (App.IsInDebug())
            {
                return RedirectToAction(nameof(LogOn), nameof(AccountController).Replace("Controller", string.Empty));
            }

            var postLogoutState = $"state_{Guid.NewGuid():N}";
            var postLogoutTarget = Request.Url.GetLeftPart(UriPartial.Authority) + Url.Action("Belterel", nameof(AccountController).Replace("Controller", string.Empty));
            var postLogoutRedirectUri = App.Wso2Identity.AuthorityBaseUrl() + $"/logout_redirect.html?url={Uri.EscapeDataString(postLogoutTarget)}";
            var urlDestino = _servicoDeAutenticacaoWso2.GerarUrlDeLogout(idToken, postLogoutRedirectUri, postLogoutState);

            return Redirect(urlDestino);
        }

        private bool IsLocalUrl(string returnUrl)
        {
            if (
                Url.IsLocalUrl(returnUrl)
                && returnUrl is { Length: > 1 }
                && returnUrl.StartsWith("/")
                && !returnUrl.StartsWith("//")
                && !returnUrl.StartsWith("/\\")
            )
            {
                return returnUrl.All(r => r != '?');
            }

            return false;
        }

        [AllowAnonymous]
        [HttpPost]
        public JsonResult IsAuthenticated()
        {
            return Json(HttpContext.User.Identity.IsAuthenticated);
        }

        public ActionResult ChangePassword()
        {
            return View();
        }

        [PermissaoAdministrador(true)]
        public ActionResult RetornarIdentidade(int idUsuarioQueAssumiu)
        {
            var usuario = _context.Usuarios.First(q => q.Id == idUsuarioQueAssumiu);
            _userSessionService.UnloadIdentity();

            _loginLocalService.AssumirIdentidade(usuario);

            return RedirectToAction("Index", "Dashboard");
        }

        private void PreencherVariaveisDaTela()
        {
            ViewBag.TempoMedioDeAnalise = _calculadorDeTempoMedioDeAnaliseDaProposta.Calcular();
            ViewBag.Versao = Assembly.GetExecutingAssembly().GetName().Version;
        }
    }
}
