/*
 * OWIN startup that adds cookie authentication first and Hangfire second, so the authenticated
 * user is already on the request when the Hangfire dashboard checks it. ConfigureHangfire stores
 * jobs in SQL Server, schedules two recurring proposal checks and starts a background job server
 * in this process.
 */
using System;
using System.Data.SqlClient;
using Newtonsoft.Json.Serialization;
using Microsoft.Owin;
using Owin;
using Microsoft.Owin.Security.Cookies;
using Hangfire;
using Hangfire.Dashboard;
using ParceiroRural.Domain.Crons;

namespace DraleVel
{
    public sealed class Startup
    {
        public static void ConfigureHangfire(IAppBuilder app)
        {
            GlobalConfiguration.Configuration.UseSqlServerStorage("HangfireConnection");

            // AddOrUpdate keys each job by its id string, so every application start updates the
            // existing schedule instead of adding a duplicate. This job runs hourly; the next one
            // runs daily.
            RecurringJob.AddOrUpdate<ICronVerificadorDePropostasComPrazoDeAguardandoAjusteUltrapassado>("CronVerificadorDePropostasComPrazoDeAguardandoAjusteUltrapassado", job => job.Verificar(), Cron.Hourly);

            RecurringJob.AddOrUpdate<ICronInativadorDePropostasSemAtividade>("CronInativadorDePropostasSemAtividade", job => job.Inativar(), Cron.Daily);

            app.UseHangfireDashboard("/hangfire", new DashboardOptions()
            {
                Authorization = new[] { new DashboardAuthenticatedAuthorizationFilter() }
            });

            // Scheduled jobs are checked for due work once a minute.
            app.UseHangfireServer(new BackgroundJobServerOptions
            {
                SchedulePollingInterval = TimeSpan.FromMinutes(1)
            });
        }

        public static void ConfigureAuth(IAppBuilder app)
        {
            var cookieAuthenticationOptions = new CookieAuthenticationOptions
            {
                AuthenticationType = "ApplicationCookie",
                LoginPath = new PathString("/Account"),
                Provider = new CookieAuthenticationProvider(),
                ExpireTimeSpan = TimeSpan.FromHours(8),
                SlidingExpiration = true,
                CookieName = ".ParceiroRural"
            };

            // The cookie is sent only on same-site requests and only over HTTPS, and scripts
            // cannot read it. It lasts eight hours, and activity renews it.
            cookieAuthenticationOptions.CookieSameSite = Microsoft.Owin.SameSiteMode.Strict;
            cookieAuthenticationOptions.CookieSecure = CookieSecureOption.Always;
            cookieAuthenticationOptions.CookieHttpOnly = true;

            app.UseCookieAuthentication(cookieAuthenticationOptions);
        }

        public void Configuration(IAppBuilder app)
        {
            ConfigureAuth(app);
            ConfigureHangfire(app);
        }

        private sealed class DashboardAuthenticatedAuthorizationFilter : IDashboardAuthorizationFilter
        {
            public bool Authorize(DashboardContext context)
            {
                // Allows the dashboard only when the OWIN user has an authenticated identity;
                // anonymous requests get false.
                var owinContext = new OwinContext(context.GetOwinEnvironment());
                var user = owinContext.Authentication.User;
                return user != null && user.Identity != null && user.Identity.IsAuthenticated;
            }
        }
    }
}
