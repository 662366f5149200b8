using System.Runtime.Remoting.Messaging;
using System.Web;

namespace DraleVel
{
    /// <summary>
    /// Mono's System.Web keeps HttpContext.Current in the call context under "c" (not flowed) and has
    /// no ASP.NET synchronization context, so after an await in an async action the code goes on
    /// without HttpContext.Current (views, cookies, session data and logs read it). This module puts
    /// the request in the logical call context, which flows with the awaits, for the length of the
    /// request, as ASP.NET does. Registered at start under Mono only (StandInConfig).
    /// </summary>
    public sealed class ContextoDaRequisicaoModule : IHttpModule
    {
        private const string ChaveDoContexto = "c";

        public void Init(HttpApplication application)
        {
            application.BeginRequest += (sender, e) => CallContext.LogicalSetData(ChaveDoContexto, ((HttpApplication)sender).Context);
            application.EndRequest += (sender, e) => CallContext.LogicalSetData(ChaveDoContexto, null);
        }

        public void Dispose()
        {
        }
    }
}
