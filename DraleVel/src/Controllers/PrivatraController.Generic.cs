/*
 * A generic controller base over a LINQ data context. It routes OnActionExecuted and the message
 * and Json helpers through a ControllerInterceptador, and wraps the inherited add, delete and
 * toggle actions so their string outcome becomes a DynamicJsonResult. OnException and
 * OnActionExecuting are not overridden, so they keep the base behavior.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Web.SessionState;
using TelroZa.BLL.Acoes.AcoesDeAnalises;
using TelroZa.Components;
using TelroZa.Context;
using ParceiroRural.Domain.Contas;
using DraleVel.Domain.Excecoes;
using ParceiroRural.Domain.ViewModels;
using PrivatraUtil3;
using PrivatraUtil3.Controller;

namespace DraleVel.Controllers
{
    [SessionState(SessionStateBehavior.Disabled)]
    [HandleError]
    public class PrivatraController<T> : PrivatraLinqController<ParceiroRuralDataContext, T> where T : class
    {
        private readonly ControllerInterceptador _interceptador;
        private readonly IUserSessionService _userSessionService;

        public PrivatraController()
        {
            _interceptador = new ControllerInterceptador(this, RedirectToAction);
            ParceiroRural.Domain.AppInjection.Inject(out _userSessionService);
        }

        /// <summary>
        /// This is null for unauthenticated requests or when no session service was injected.
        /// </summary>
        public ISessionUser SessionUser => IsUserAuthenticated ? _userSessionService?.User : null;

        protected bool IsUserAuthenticated => HttpContext.User.Identity.IsAuthenticated;

        /// <summary>
        /// This is a direct cast: null passes through, but a session user of another type throws
        /// InvalidCastException.
        /// </summary>
        protected UsuarioSessao UsuarioAtivo => (UsuarioSessao)SessionUser;

        protected override void OnActionExecuted(ActionExecutedContext filterContext)
        {
            _interceptador.OnActionExecuted(PrivatraUtilController.culturaPadrao, filterContext, base.OnActionExecuted);
        }

        public override void MensagemErro(string mensagem)
        {
            _interceptador.MensagemErro(mensagem);
        }

        public void MensagemErro(Exception e)
        {
            _interceptador.MensagemErro(e);
        }

        public override void MensagemInformacao(string mensagem)
        {
            _interceptador.MensagemInformacao(mensagem);
        }

        public DynamicJsonResult Json()
        {
            return _interceptador.Json();
        }

        public DynamicJsonResult Json(ExpectedException exception)
        {
            return _interceptador.Json(exception);
        }

        public virtual ActionResult Add(T t)
        {
            return _Add(t);
        }

        public virtual ActionResult Remove(int id)
        {
            return _Delete(id);
        }

        public override ActionResult _Delete(int id)
        {
            return ResultadoJson(base._Delete(id));
        }

        public override ActionResult _Add(T t)
        {
            return ResultadoJson(base._Add(t));
        }

        public override ActionResult _SetBool(int id)
        {
            return ResultadoJson(base._SetBool(id));
        }

        private static DynamicJsonResult ResultadoJson(ActionResult result)
        {
            // The base action must return a JsonResult whose Data is a string error text. Null or
            // empty means success: null gives (true, ""), and "x" gives (false, "x").
            string resultado = (string) ((JsonResult) result).Data;
            return new DynamicJsonResult(resultado.IsNullOrEmpty(), resultado ?? string.Empty);
        }

        /// <summary>
        /// Loads the active user's entity from a freshly resolved data context, and First throws if
        /// no row matches. TAcao is built by reflection, so it needs a constructor taking the
        /// proposal id and that user.
        /// </summary>
        public async Task ExecutarAcao<TAcao>(int idProposta) where TAcao : AcaoDeAnalise
        {
            var usuario = DependencyResolver.Current.GetService<ParceiroRuralDataContext>().Usuarios.First(q => q.Id == this.UsuarioAtivo.Id);
            var acao = (TAcao)Activator.CreateInstance(typeof(TAcao), idProposta, usuario);
            await acao.ExecutarAsync();
        }

        protected ActionResult PaginaInicial()
        {
            return RedirectToAction("Index", "Dashboard");
        }
    }
}
