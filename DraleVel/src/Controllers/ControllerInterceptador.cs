/*
 * Handles the MVC filter hooks and message helpers that the controller base classes forward to it;
 * each base class builds one instance with itself and its RedirectToAction. An exception becomes a
 * redirect to the Error or NotFound page, or a failed DynamicJsonResult for AJAX. Any exception
 * that is not an ExpectedException is also reported in an HTML email built from route data,
 * request fields and the session user. Error and information messages share one TempData slot on
 * the owning controller, and OnActionExecuting fills ViewBag with the user, route and menu.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Mvc;
using DraleVel.Permissoes;
using DraleVel.Services;
using ParceiroRural.Domain;
using DraleVel.Domain.Excecoes;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.ViewModels;
using TelroZa.Components;
using PrivatraUtil3;
using PrivatraUtil3.Controller;

namespace DraleVel.Controllers
{
    internal class ControllerInterceptador
    {
        private readonly PrivatraUtilController _controller;
        private readonly SessionService _sessionService;
        /// <summary>
        /// Controller.RedirectToAction is protected, so the owning controller passes it in as this
        /// delegate to let the interceptor build redirect results.
        /// </summary>
        private readonly RedirectMethod _redirectToAction;

        /// <summary>
        /// Both MensagemErro and MensagemInformacao write this TempData key, so the last call in a
        /// request wins.
        /// </summary>
        private const string ChaveMensagem = "Mensagem";

        public delegate RedirectToRouteResult RedirectMethod(string action, string controller);

        public ControllerInterceptador(PrivatraUtilController controller, RedirectMethod redirectToAction)
        {
            this._controller = controller;
            this._redirectToAction = redirectToAction;
            AppInjection.Inject(out _sessionService);
        }

        /// <summary>
        /// In debug this does nothing and leaves the exception unhandled. The first block is
        /// skipped only for an AJAX ExpectedException whose stack trace mentions FindView. For
        /// example, an AJAX ExpectedException thrown inside an action still gets the Error
        /// redirect, which the AJAX branch below then replaces with JSON.
        /// </summary>
        public void OnException(ExceptionContext filterContext, Action<ExceptionContext> baseOnException)
        {
            if(App.IsInDebug())
            {
                return;
            }

            var isAjaxRequest = filterContext.RequestContext.HttpContext.Request.IsAjaxRequest();

            var exception = filterContext.Exception;
            var isExpectedException = exception is ExpectedException;
            var isExpectedBrowserException = isExpectedException && isAjaxRequest;
            // A failed view lookup is detected from the stack trace text and treated as a 404.
            var action404 = exception.StackTrace.Contains("FindView");
            var messageExceptionToShow = exception.Message;

            if (!isExpectedBrowserException || !action404)
            {
                filterContext.ExceptionHandled = true;
                MensagemErro(action404 ? null : messageExceptionToShow);
                filterContext.Result = action404
                    ? _redirectToAction("Index", "NotFound")
                    : _redirectToAction("Index", "Error");

                // An ExpectedException is a user-facing failure and is not emailed;
                // HandleOnException may replace Result again.
                if (!isExpectedException)
                    HandleOnException(filterContext, baseOnException);
            }

            if (!isAjaxRequest)
                return;

            // AJAX callers always get status 200 and a JSON body with a false success flag,
            // replacing any redirect set above.
            filterContext.RequestContext.HttpContext.Response.ClearContent();
            filterContext.RequestContext.HttpContext.Response.StatusCode = 200;
            filterContext.ExceptionHandled = true;
            var message = isExpectedException ? ((ExpectedException)exception).Message : messageExceptionToShow;

            var jsonResult = new DynamicJsonResult(false, message);
            filterContext.Result = jsonResult;
        }

        /// <summary>
        /// In DEBUG the base handler runs and the email is still attempted. If building or sending
        /// it throws, the base handler runs as the fallback.
        /// </summary>
        private void HandleOnException(ExceptionContext filterContext, Action<ExceptionContext> baseOnException)
        {
            if (PrivatraUtilController.DEBUG)
            {
                baseOnException(filterContext);
            }

            try
            {
                EnviarEmailErro(filterContext);
                filterContext.Result = _redirectToAction("Index", "Error");
            }
            catch
            {
                baseOnException(filterContext);
            }

        }

        /// <summary>
        /// Builds an HTML report and sends it through the IEnviadorDeEmail resolved from the
        /// dependency resolver. Properties of the exception type marked SendInformationOnError are
        /// listed by name and value.
        /// </summary>
        private void EnviarEmailErro(ExceptionContext filterContext)
        {
            var controller = (string)filterContext.RouteData.Values["controller"];
            var action = (string)filterContext.RouteData.Values["action"];
            var id = (string)filterContext.RouteData.Values["id"];

            var stringBuilder = new StringBuilder();
            stringBuilder.AppendFormatLine("<b>Data e Horário:</b> {0}", DateTime.Now);
            stringBuilder.AppendFormatLine("<b>Controller:</b> {0}", Html(controller));
            stringBuilder.AppendFormatLine("<b>Action:</b> {0}", Html(action));
            stringBuilder.AppendFormatLine("<b>Id:</b> {0}", Html(id));
            stringBuilder.AppendFormatLine("<b>Exception:</b> {0}", Html(filterContext.Exception));

            foreach (var propertyInfo in filterContext.Exception.GetType().GetProperties(p => p.HasAttribute<SendInformationOnError>(true)))
            {
                stringBuilder.AppendFormatLine("<b>Exception.{0}:</b> {1}", propertyInfo.Name, Html(propertyInfo.GetValue(filterContext.Exception)));
            }

            if (filterContext.Exception.InnerException != null)
            {
                stringBuilder.AppendFormatLine("<b>Inner Exception:</b> {0}", Html(filterContext.Exception.InnerException));
            }

            // Frame 0 is where the exception was thrown; file, line and column are filled only
            // when symbol files are available.
            var frame = new System.Diagnostics.StackTrace(filterContext.Exception, true).GetFrame(0);
            stringBuilder.AppendFormatLine("<b>Frame:</b> {0}", frame);

            var fileName = frame.GetFileName();
            stringBuilder.AppendFormatLine("<b>File Name:</b> {0}", fileName);

            var methodName = frame.GetMethod().Name;
            stringBuilder.AppendFormatLine("<b>Method Name:</b> {0}", methodName);

            var lineNumber = frame.GetFileLineNumber();
            stringBuilder.AppendFormatLine("<b>Line:</b> {0}", lineNumber);

            var columnNumber = frame.GetFileColumnNumber();
            stringBuilder.AppendFormatLine("<b>Col:</b> {0}", columnNumber);

            var request = filterContext.HttpContext.Request;

            stringBuilder.AppendLine();
            // Table rows are added without newlines, so the final newline-to-<br/> replacement
            // only affects the header lines above.
            stringBuilder.AppendFormat("<table border='1' style='1px solid black'>");

            stringBuilder.AppendFormat("<tr><th colspan='2'>Usuário</th></tr>");
            stringBuilder.AppendFormat("<tr><td colspan='2'>{0}</td></tr>", _sessionService.Usuario.Dump());

            if (request.QueryString.AllKeys.Any())
            {
                stringBuilder.AppendFormat("<tr><th colspan='2'>QueryString</th></tr>");
                stringBuilder.AppendFormat("<tr><th>Parameter</th><th>Value</th></tr>");
            }
            // Header rows are written only when keys exist; values whose names match
            // IsCampoSensivel are masked.
            foreach (string param in request.QueryString.AllKeys)
                stringBuilder.AppendFormat("<tr><td>{0}</td><td>{1}</td></tr>", Html(param), IsCampoSensivel(param) ? "******" : Html(request.QueryString[param]));

            if (request.Form.AllKeys.Any())
            {
                stringBuilder.AppendFormat("<tr><th colspan='2'>Form</th></tr>");
                stringBuilder.AppendFormat("<tr><th>Parameter</th><th>Value</th></tr>");
            }
            foreach (string param in request.Form.AllKeys)
                stringBuilder.AppendFormat("<tr><td>{0}</td><td>{1}</td></tr>", Html(param), IsCampoSensivel(param) ? "******" : Html(request.Form[param]));

            stringBuilder.AppendFormat("</table>");

            var service = DependencyResolver.Current.GetService<IEnviadorDeEmail>();
            var nomeSistema = "Sistema " + PrivatraUtilController.NOME_SISTEMA;
            var mensagem = stringBuilder.Replace("\n", "<br/>").ToString();
            service.Desenvolvimento(nomeSistema, mensagem);
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string before encoding; an exception is
        /// encoded as its full ToString text.
        /// </summary>
        private static string Html(object valor)
        {
            return WebUtility.HtmlEncode(Convert.ToString(valor));
        }

        /// <summary>
        /// This is a case-insensitive substring match, so "NovaSenha" or "userPassword" match; a
        /// null name does not.
        /// </summary>
        private static bool IsCampoSensivel(string param)
        {
            return param != null
                && (param.IndexOf("senha", StringComparison.OrdinalIgnoreCase) >= 0
                    || param.IndexOf("password", StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private static string GetTextForException(Exception exception)
        {
            return exception.ToString();
        }

        /// <summary>
        /// A rejected request gets a Dashboard redirect, which is not a ViewResultBase, so ViewBag
        /// setup still runs. AJAX requests and view results return early.
        /// </summary>
        public void OnActionExecuting(ActionExecutingContext filterContext, Action<ActionExecutingContext> baseOnActionExecuting)
        {
            var validadorPermissao = new ValidadorPermissao(_sessionService.Usuario, filterContext);
            if (!validadorPermissao.RequisicaoPermitida)
            {
                filterContext.Result = _redirectToAction("Index", "Dashboard");
            }

            var isAjaxRequest = filterContext.RequestContext.HttpContext.Request.IsAjaxRequest();
            var isResultAView = filterContext.Result is ViewResultBase;
            if (isAjaxRequest || isResultAView)
            {
                return;
            }

            // Both the controller and action route values must be present, or ToString throws.
            var requestContext = _controller.RouteData.Values;
            string routeController = requestContext["controller"].ToString();
            string routeAction = requestContext["action"].ToString();

            _controller.ViewBag.Usuario = _sessionService.Usuario;
            _controller.ViewBag.Controller = routeController;
            _controller.ViewBag.Action = routeAction;
            _controller.ViewBag.Menu = _sessionService.Menu;
        }

        public void OnActionExecuted(System.Globalization.CultureInfo culturaPadrao, ActionExecutedContext filterContext, Action<ActionExecutedContext> baseOnActionExecuted)
        {
            // Restores the default UI culture before the base hook, so a culture set during the
            // action does not carry over on this thread.
            System.Threading.Thread.CurrentThread.CurrentUICulture = culturaPadrao;
            baseOnActionExecuted(filterContext);
        }

        /// <summary>
        /// Outside debug the text is dropped and TempData receives an empty string. On the
        /// OnException path, which returns early in debug, the stored message is therefore empty.
        /// </summary>
        public void MensagemErro(string mensagem)
        {
            if (!App.IsInDebug())
            {
                mensagem = null;
            }

            _controller.TempData[ChaveMensagem] = TratarMensagem(mensagem);
        }

        /// <summary>
        /// Joins the outer and inner messages, e.g. "Falha" with inner "Timeout" becomes
        /// "Falha&lt;br/&gt;Timeout". A null exception leaves TempData untouched.
        /// </summary>
        public void MensagemErro(Exception exception)
        {
            if (exception == null)
            {
                return;
            }

            var mensagem = exception.Message;
            if (exception.InnerException != null)
            {
                mensagem += "<br/>" + exception.InnerException.Message;
            }

            MensagemErro(mensagem);
        }

        /// <summary>
        /// Unlike MensagemErro, the text is kept in every mode.
        /// </summary>
        public void MensagemInformacao(string mensagem)
        {
            _controller.TempData[ChaveMensagem] = TratarMensagem(mensagem);
        }

        public DynamicJsonResult Json()
        {
            return new DynamicJsonResult();
        }

        public DynamicJsonResult Json(ExpectedException exception)
        {
            return new DynamicJsonResult(exception);
        }

        private static string TratarMensagem(string mensagem)
        {
            // Every line-break style becomes <br/>, e.g. "a\r\nb\nc" gives "a<br/>b<br/>c"; null
            // gives an empty string.
            return mensagem != null ? Regex.Replace(mensagem, "\r\n|\r|\n", "<br/>") : "";
        }
    }
}
