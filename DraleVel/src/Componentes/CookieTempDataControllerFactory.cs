/*
 * Wraps another MVC controller factory so that each created controller deriving from Controller
 * keeps its TempData through a CookieTempDataProvider. Session behavior and controller release are
 * passed straight to the wrapped factory.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace DraleVel.Componentes
{
    public sealed class CookieTempDataControllerFactory : IControllerFactory
    {
        private readonly IControllerFactory _inner;
        public CookieTempDataControllerFactory(IControllerFactory inner) { _inner = inner; }

        public IController CreateController(RequestContext requestContext, string controllerName)
        {
            var controller = _inner.CreateController(requestContext, controllerName) as Controller;

            if (controller != null)
            {
                // The provider is set right after creation, before the controller handles the
                // request, so TempData in its actions uses this provider.
                controller.TempDataProvider = new CookieTempDataProvider();
            }

            return controller;
        }


        public System.Web.SessionState.SessionStateBehavior GetControllerSessionBehavior(RequestContext requestContext, string controllerName)
            => _inner.GetControllerSessionBehavior(requestContext, controllerName);

        public void ReleaseController(IController controller) => _inner.ReleaseController(controller);
    }
}
