using System;
using SimpleInjector;

namespace ParceiroRural.Domain
{
    /// <summary>
    /// Holds the application's container: Initialize builds it once at start (the builder
    /// registers everything), and code that is not built by the container (controller base
    /// constructors, factories, entities) resolves services from it.
    /// </summary>
    public static class AppInjection
    {
        private static Container _container;

        public static Container Container => _container ?? throw new InvalidOperationException("AppInjection.Initialize não foi chamado.");

        public static Container Initialize(Action<Container> builder)
        {
            var container = new Container();
            builder(container);
            _container = container;
            return container;
        }

        public static T Resolve<T>() where T : class => Container.GetInstance<T>();

        public static object Resolve(Type type) => Container.GetInstance(type);

        public static void Inject<T>(out T instance) where T : class => instance = Resolve<T>();
    }
}
