/*
 * Sets up Web API routes and makes JSON the only response format, with reference loops skipped and
 * dates in local time.
 */
using System.Web.Http;
using System.Web.Http.Routing;
using System.Net.Http.Formatting;
using Newtonsoft.Json;
using System.Linq;
using DraleVel.Componentes;

namespace DraleVel
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
			// Attribute routes are mapped first. Requests without a matching attribute route fall
			// back to api/{controller}/{id}; for example, api/Proposta/5 goes to
			// PropostaController with id 5.
			config.MapHttpAttributeRoutes(new CustomDirectRouteProvider());
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
            
			config.Formatters.JsonFormatter.SerializerSettings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
            config.Formatters.Remove(config.Formatters.XmlFormatter);

            config.Formatters.OfType<JsonMediaTypeFormatter>().First().SerializerSettings.DateTimeZoneHandling = DateTimeZoneHandling.Local;

        }
    }
}
