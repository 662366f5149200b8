// Stand-in for the SimpleInjector.Integration.Web and SimpleInjector.Integration.Web.Mvc packages (not served here),
// for SimpleInjector 4.9.1: the per-web-request lifestyle (scope kept in HttpContext.Items, disposed at EndRequest),
// the MVC dependency resolver, controller registration and the filter provider that injects filter attributes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using SimpleInjector.Integration.Web;
using SimpleInjector.Lifestyles;

namespace SimpleInjector.Integration.Web
{
    public sealed class WebRequestLifestyle : ScopedLifestyle
    {
        private static readonly object ChaveDoEscopo = new object();

        public WebRequestLifestyle() : base("Web Request") { }

        protected override Func<Scope> CreateCurrentScopeProvider(Container container) => () => Escopo(container, HttpContext.Current);

        protected override Scope GetCurrentScopeCore(Container container) => Escopo(container, HttpContext.Current);

        private static Scope Escopo(Container container, HttpContext contexto)
        {
            if (contexto == null) return null;
            var escopo = (Scope)contexto.Items[ChaveDoEscopo];
            if (escopo == null) contexto.Items[ChaveDoEscopo] = escopo = new Scope(container);
            return escopo;
        }

        internal static void EncerrarEscopo(HttpContext contexto)
        {
            var escopo = (Scope)contexto.Items[ChaveDoEscopo];
            contexto.Items.Remove(ChaveDoEscopo);
            escopo?.Dispose();
        }
    }

    public sealed class SimpleInjectorHttpModule : IHttpModule
    {
        public void Init(HttpApplication context) => context.EndRequest += (s, e) => WebRequestLifestyle.EncerrarEscopo(((HttpApplication)s).Context);

        public void Dispose() { }
    }

    public class SimpleInjectorDependencyResolver : IDependencyResolver
    {
        public SimpleInjectorDependencyResolver(Container container) { Container = container; }

        public Container Container { get; }

        public object GetService(Type serviceType) => ((IServiceProvider)Container).GetService(serviceType);

        public IEnumerable<object> GetServices(Type serviceType) =>
            (IEnumerable<object>)((IServiceProvider)Container).GetService(typeof(IEnumerable<>).MakeGenericType(serviceType)) ?? Enumerable.Empty<object>();
    }
}

namespace SimpleInjector
{
    public static class SimpleInjectorMvcExtensions
    {
        public static void RegisterMvcControllers(this Container container, params Assembly[] assemblies)
        {
            foreach (var tipo in assemblies.SelectMany(a => a.GetExportedTypes())
                .Where(t => typeof(IController).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition
                    && t.Name.EndsWith("Controller", StringComparison.OrdinalIgnoreCase)))
            {
                var registro = Lifestyle.Transient.CreateRegistration(tipo, container);
                if (typeof(IDisposable).IsAssignableFrom(tipo))
                    registro.SuppressDiagnosticWarning(Diagnostics.DiagnosticType.DisposableTransientComponent, "MVC disposes its controllers.");
                container.AddRegistration(tipo, registro);
            }
        }

        public static void RegisterMvcIntegratedFilterProvider(this Container container)
        {
            foreach (var provedor in FilterProviders.Providers.OfType<FilterAttributeFilterProvider>().ToList())
                FilterProviders.Providers.Remove(provedor);
            FilterProviders.Providers.Add(new ProvedorDeFiltrosInjetados(container));
        }

        /// <summary>MVC's attribute filter provider that has the container initialize (inject properties into) each attribute.</summary>
        private sealed class ProvedorDeFiltrosInjetados : FilterAttributeFilterProvider
        {
            private readonly Container _container;

            public ProvedorDeFiltrosInjetados(Container container) : base(false) { _container = container; }

            protected override IEnumerable<FilterAttribute> GetActionAttributes(ControllerContext controllerContext, ActionDescriptor actionDescriptor) =>
                Inicializar(base.GetActionAttributes(controllerContext, actionDescriptor));

            protected override IEnumerable<FilterAttribute> GetControllerAttributes(ControllerContext controllerContext, ActionDescriptor actionDescriptor) =>
                Inicializar(base.GetControllerAttributes(controllerContext, actionDescriptor));

            private IEnumerable<FilterAttribute> Inicializar(IEnumerable<FilterAttribute> atributos)
            {
                var lista = atributos.ToList();
                foreach (var atributo in lista)
                    Lifestyle.Transient.CreateRegistration(atributo.GetType(), _container).InitializeInstance(atributo);
                return lista;
            }
        }
    }
}
