/*
 * Registers the web layer's services in the SimpleInjector container: the mapper as a singleton,
 * the session and login services per scope, and both data contexts under a hybrid scope.
 */
using IronBug.Mappers;
using ParceiroRural.Context;
using ParceiroRural.Domain.Components;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Context;
using SimpleInjector;
using SimpleInjector.Lifestyles;
using DraleVel.Components;
using DraleVel.Services;
using TelroZa.Context;

namespace DraleVel.Properties
{
    public static class WebModule
    {
        public static void Load(Container container)
        {
            // Cria o lifestyle Hybrid Scoped - Scoped + AsyncScoped
            var hybridScopedLifestyle = Lifestyle.CreateHybrid(Lifestyle.Scoped, new AsyncScopedLifestyle());

            //Cria o objeto mapper como singleton
            container.RegisterSingleton<IAutoMapperService>(() => AutoMapperService.Instance);

            // Scoped registrations resolve only inside an active scope of the container's default
            // scoped lifestyle, and each such scope gets one instance.
            container.Register<IUserSessionService, UserSessionService>(Lifestyle.Scoped);

            container.Register<SessionService>(Lifestyle.Scoped);

            container.Register<ILoginLocalService, LoginLocalService>(Lifestyle.Scoped);

            // The hybrid lifestyle uses the default scope when one is active and an async scope
            // otherwise, so both contexts can be resolved in either kind of scope.
            container.Register<IParceiroRuralContext, ParceiroRuralContext>(hybridScopedLifestyle);
            container.Register(() => new ParceiroRuralDataContext(), hybridScopedLifestyle);

            container.Register<IHostingEnvironment, HostingEnvironment>(Lifestyle.Scoped);            
        }
    }
}
