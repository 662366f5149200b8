/*
 * A non-generic controller base that forwards all three MVC filter hooks and the message and Json
 * helpers to a ControllerInterceptador created in its constructor. The active user comes from the
 * injected SessionService, the same source the interceptor uses for ViewBag and error emails. It
 * also adds helpers that return byte arrays as Excel or Word downloads.
 */
using System;
using System.Web.Mvc;
using System.Web.SessionState;
using DraleVel.Services;
using PrivatraUtil3.Controller;
using TelroZa.Components;
using ParceiroRural.Domain;
using DraleVel.Domain.Excecoes;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Controllers
{
    [SessionState(SessionStateBehavior.Disabled)]
    [HandleError]
    public class PrivatraController : PrivatraUtilController
    {
        private readonly ControllerInterceptador _interceptador;
        private readonly SessionService _sessionService;

        public PrivatraController()
        {
            _interceptador = new ControllerInterceptador(this, RedirectToAction);
            AppInjection.Inject(out _sessionService);
        }

        private const string ExcelContentType = "application/xls";
        private const string WordContentType = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";

        protected UsuarioSessao UsuarioAtivo => _sessionService.Usuario;

        protected override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // The interceptor does the permission check and the ViewBag setup for every action on
            // derived controllers.
            _interceptador.OnActionExecuting(filterContext, base.OnActionExecuting);
        }

        protected override void OnActionExecuted(ActionExecutedContext filterContext)
        {
            _interceptador.OnActionExecuted(PrivatraUtilController.culturaPadrao, filterContext, base.OnActionExecuted);
        }

        protected override void OnException(ExceptionContext filterContext)
        {
            // base.OnException is passed in so the interceptor can run it in DEBUG or when sending
            // the error email fails.
            _interceptador.OnException(filterContext, base.OnException);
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

        protected ActionResult PaginaInicial()
        {
            return RedirectToAction("Index", "Dashboard");
        }

        protected ActionResult ExcelFile(byte[] bytes, string filename)
        {
            return File(bytes, ExcelContentType, filename);
        }

        /// <summary>
        /// With the default null filename, the file result carries no download name.
        /// </summary>
        protected ActionResult WordFile(byte[] bytes, string filename = null)
        {
            return File(bytes, WordContentType, filename);
        }
    }
}
