/*
 * Lets attribute routes be inherited: a route attribute declared on a base controller's action is
 * also found on derived controllers, because the lookup passes inherit: true.
 */
using System.Collections.Generic;
using System.Web.Http.Controllers;
using System.Web.Http.Routing;

namespace DraleVel.Componentes
{
    public sealed class CustomDirectRouteProvider : DefaultDirectRouteProvider
    {
        protected override IReadOnlyList<IDirectRouteFactory> GetActionRouteFactories(HttpActionDescriptor actionDescriptor)
        {
            return actionDescriptor.GetCustomAttributes<IDirectRouteFactory>(inherit: true);
        }
    }
}
