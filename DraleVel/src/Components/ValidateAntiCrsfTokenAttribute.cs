using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using AntiCSRF;
using DraleVel.Componentes;
using DraleVel.Services;

namespace DraleVel.Components
{
    /// <summary>
    /// API calls must carry, in the "AntiCrsf" header, the token that BaseController puts in
    /// ViewBag.AntiCrsf for the session user; otherwise they get 403. Anonymous actions pass.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Method)]
    public sealed class ValidateAntiCrsfTokenAttribute : ActionFilterAttribute
    {
        public const string Cabecalho = "AntiCrsf";

        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            if (actionContext.ActionDescriptor.GetCustomAttributes<AllowAnonymousAttribute>().Any()
                || actionContext.ControllerContext.ControllerDescriptor.GetCustomAttributes<AllowAnonymousAttribute>().Any())
                return;

            var usuario = ((SessionService)System.Web.Mvc.DependencyResolver.Current.GetService(typeof(SessionService)))?.Usuario;
            var token = actionContext.Request.Headers.TryGetValues(Cabecalho, out IEnumerable<string> valores) ? valores.FirstOrDefault() : null;

            if (usuario == null || string.IsNullOrEmpty(token) || !AntiCSRFToken.ValidateToken(token, usuario.Email, usuario.Nome))
            {
                actionContext.Response = actionContext.Request.CreateResponse(HttpStatusCode.Forbidden,
                    new JsonData(false, "Token anti-CSRF ausente ou inválido"));
            }
        }
    }
}
