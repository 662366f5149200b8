// Stand-in for the start-up code of Microsoft.Owin.Host.SystemWeb, SimpleInjector.Integration.Web and
// System.Web.Optimization (not served here): each registers its IHttpModule before the application starts.
using System.Web;

[assembly: PreApplicationStartMethod(typeof(WebStubs.PreApplicationStart), nameof(WebStubs.PreApplicationStart.Initialize))]

namespace WebStubs
{
    public static class PreApplicationStart
    {
        private static bool _iniciado;

        public static void Initialize()
        {
            if (_iniciado) return;
            _iniciado = true;
            HttpApplication.RegisterModule(typeof(Microsoft.Owin.Host.SystemWeb.OwinHttpModule));
            HttpApplication.RegisterModule(typeof(SimpleInjector.Integration.Web.SimpleInjectorHttpModule));
            HttpApplication.RegisterModule(typeof(System.Web.Optimization.BundleModule));
        }
    }
}
