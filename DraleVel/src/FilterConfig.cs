/*
 * Registers HandleErrorAttribute globally, so unhandled action exceptions render the shared Error
 * view when custom errors are enabled.
 */
using System.Web;
using System.Web.Mvc;

namespace DraleVel
{
    internal static class FilterConfig
    {
        internal static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}
