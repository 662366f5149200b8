/*
 * Builds one SimpleInjector container and installs it as the dependency resolver for MVC, Web API
 * and Hangfire. All registrations happen inside the callback passed to AppInjection.Initialize,
 * and scoped services live for one web request. Verification runs once at the end, after every
 * resolver is in place.
 */
using Hangfire;
using ParceiroRural.Domain;
using ParceiroRural.Domain.Properties;
using SimpleInjector;
using SimpleInjector.Integration.Web;
using SimpleInjector.Integration.WebApi;
using System.Reflection;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Mvc.Async;

namespace DraleVel
{
	public static class InjectionConfig
    {
        public static void ConfigureContainer()
        {
            Container container = ParceiroRural.Domain.AppInjection.Initialize(builder =>
            {
                builder.Options.DefaultScopedLifestyle = new WebRequestLifestyle();

                // Automatic verification is off; the explicit Verify at the end checks the whole
                // container instead and throws at startup if any registration cannot be resolved.
                builder.Options.EnableAutoVerification = false;

                builder.Register<IActionInvoker>(() => new AsyncControllerActionInvoker());

                builder.RegisterMvcControllers(Assembly.GetExecutingAssembly());

                // Reads GlobalConfiguration.Configuration, so Web API must already be configured
                // when this runs.
                builder.RegisterWebApiControllers(System.Web.Http.GlobalConfiguration.Configuration);                

                builder.RegisterMvcIntegratedFilterProvider();

                RegisterModules(builder);

            });

            DependencyResolver.SetResolver(
                new SimpleInjectorDependencyResolver(container));

            System.Web.Http.GlobalConfiguration.Configuration.DependencyResolver =
            new SimpleInjectorWebApiDependencyResolver(container);

            Hangfire.GlobalConfiguration.Configuration.UseActivator(new SimpleInjectorJobActivator(container));

            container.Verify();

        }

        private static void RegisterModules(Container container)
        {
            TelroZa.Properties.BllInjectionModule.Load(container);
            ParceiroRural.Domain.Properties.DomainModule.Load(container);
            DraleVel.Properties.WebModule.Load(container);
        }
    }
}
