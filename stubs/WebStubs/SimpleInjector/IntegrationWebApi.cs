// Stand-in for the SimpleInjector.Integration.WebApi package at 4.9.1 (only 3.2.2 is served, whose controller
// registration fails Container.Verify under SimpleInjector 4.9.1): Web API controller registration and the Web API
// dependency resolver, whose request scope is an AsyncScopedLifestyle scope.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web.Http;
using System.Web.Http.Dependencies;
using System.Web.Http.Dispatcher;
using SimpleInjector.Lifestyles;

namespace SimpleInjector.Integration.WebApi
{
    public sealed class SimpleInjectorWebApiDependencyResolver : IDependencyResolver
    {
        private readonly Container _container;
        private readonly Scope _escopo;

        public SimpleInjectorWebApiDependencyResolver(Container container) : this(container, false) { }

        private SimpleInjectorWebApiDependencyResolver(Container container, bool criarEscopo)
        {
            _container = container;
            if (criarEscopo) _escopo = AsyncScopedLifestyle.BeginScope(container);
        }

        public IDependencyScope BeginScope() => new SimpleInjectorWebApiDependencyResolver(_container, true);

        public object GetService(Type serviceType) => ((IServiceProvider)_container).GetService(serviceType);

        public IEnumerable<object> GetServices(Type serviceType) =>
            (IEnumerable<object>)((IServiceProvider)_container).GetService(typeof(IEnumerable<>).MakeGenericType(serviceType)) ?? Enumerable.Empty<object>();

        public void Dispose() => _escopo?.Dispose();
    }
}

namespace SimpleInjector
{
    public static class SimpleInjectorWebApiExtensions
    {
        public static void RegisterWebApiControllers(this Container container, HttpConfiguration configuration, params Assembly[] assemblies)
        {
            var resolvedor = assemblies.Any() ? new Assemblies(assemblies) : configuration.Services.GetAssembliesResolver();
            foreach (var tipo in configuration.Services.GetHttpControllerTypeResolver().GetControllerTypes(resolvedor))
            {
                var registro = Lifestyle.Transient.CreateRegistration(tipo, container);
                if (typeof(IDisposable).IsAssignableFrom(tipo))
                    registro.SuppressDiagnosticWarning(Diagnostics.DiagnosticType.DisposableTransientComponent,
                        "Web API disposes its controllers when the request ends.");
                container.AddRegistration(tipo, registro);
            }
        }

        private sealed class Assemblies : IAssembliesResolver
        {
            private readonly ICollection<Assembly> _assemblies;
            public Assemblies(ICollection<Assembly> assemblies) { _assemblies = assemblies; }
            public ICollection<Assembly> GetAssemblies() => _assemblies;
        }
    }
}
