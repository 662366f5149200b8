/*
 * Starts the MVC and Web API application and sends unhandled errors to an error controller.
 * Application_Start wraps the controller factory and then runs each configuration step once.
 * Application_Error logs the exception and, outside debug, rewrites the response by executing
 * ErrorController with an action chosen from the HTTP status code.
 */
using AntiCSRF;
using ParceiroRural.Domain.Helpers;
using Serilog;
using System;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;
using DraleVel.Componentes;

namespace DraleVel
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            // Keeps MVC from adding its version header to responses.
            MvcHandler.DisableMvcResponseHeader = true;

            // Wraps the existing factory instead of replacing it, so controllers are still created
            // through the previous factory.
            var currentControllerFactory = ControllerBuilder.Current.GetControllerFactory();
            ControllerBuilder.Current.SetControllerFactory(new CookieTempDataControllerFactory(currentControllerFactory));

            GlobalConfiguration.Configure(WebApiConfig.Register);
            PrivatraControllerConfig.ConfigureBaseController();
            BundleConfig.RegisterBundles(System.Web.Optimization.BundleTable.Bundles);
            BindersConfig.AddBinders(ModelBinders.Binders);
            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            RouteConfig.RegisterRoutes(RouteTable.Routes);
            MappingConfig.RegisterMappings();
            // Runs after the Web API configure call because it registers Web API controllers from
            // GlobalConfiguration.Configuration.
            InjectionConfig.ConfigureContainer();
            LoggerConfig.Register();
        }

        protected void Application_Error()
        {
            Exception exc = Server.GetLastError();
            Response.Clear();

            // In debug the response has been cleared but the error has not, so ASP.NET shows its
            // own error page and nothing is logged.
            if (App.IsInDebug()) return;

            Log.Error(exc, "Erro recuperado do Global.asax");

            // Pegando a exceção HTTP
            HttpException httpException = exc as HttpException;

            RouteData routeData = new RouteData();
            routeData.Values.Add("controller", "Error");

            // For example, an HttpException with code 404 leads to the NotFound action, while a
            // 500 HttpException or any non-HTTP exception leads to Index.
            if (httpException == null)
                routeData.Values.Add("action", "Index");
            else // Código de erro HTTP especificado         
                switch (httpException.GetHttpCode())
                {
                    case 404:
                        routeData.Values.Add("action", "NotFound");
                        break;
                    default:
                        routeData.Values.Add("action", "Index");
                        break;
                }

            // Passes the exception object itself to the error action through route data.
            routeData.Values.Add("error", exc);

            // Limpa a resposta do servidor         
            Server.ClearError();

            // Evita o IIS 7.0 de sobrescrever nossa resposta de erro        
            Response.TrySkipIisCustomErrors = true;
            Response.ContentType = "text/html";

            // Chama a nossa ErrorController e Index/NotFound      
            IController errorController = ControllerBuilder.Current.GetControllerFactory().CreateController(new RequestContext(new HttpContextWrapper(Context), routeData), "Error");
            errorController.Execute(new RequestContext(
                 new HttpContextWrapper(Context), routeData));
        }
    }
}
