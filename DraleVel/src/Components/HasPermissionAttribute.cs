using System;
using System.Linq;
using System.Net;
using System.Web.Mvc;
using ParceiroRural.Domain.Context;
using DraleVel.Services;

namespace DraleVel.Components
{
    /// <summary>
    /// An action that is the target of a menu (Menu.Controller and Menu.Action) may be run only by a
    /// user whose session menu holds it; administrators and super administrators pass, and so does
    /// every action that no menu points to. Without a session user the check is left to the
    /// authorization.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class HasPermissionAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            if (filterContext.Result != null)
                return;

            var sessionService = DependencyResolver.Current.GetService<SessionService>();
            var usuario = sessionService?.Usuario;
            if (usuario == null || usuario.ESuperAdministrador || usuario.EColaborador && usuario.Administrador)
                return;

            var controle = filterContext.ActionDescriptor.ControllerDescriptor.ControllerName;
            var acao = filterContext.ActionDescriptor.ActionName;

            var context = DependencyResolver.Current.GetService<IParceiroRuralContext>();
            if (!context.Menus.Any(m => m.Controller == controle && m.Action == acao))
                return;

            var permitido = sessionService.Menu?.Any(m => string.Equals(m.Controller, controle, StringComparison.OrdinalIgnoreCase)
                                                         && string.Equals(m.Action, acao, StringComparison.OrdinalIgnoreCase)) == true;

            if (!permitido)
                filterContext.Result = new HttpStatusCodeResult(HttpStatusCode.Forbidden);
        }
    }
}
