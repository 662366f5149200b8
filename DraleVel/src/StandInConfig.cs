using System;
using System.Web;

[assembly: PreApplicationStartMethod(typeof(DraleVel.StandInConfig), nameof(DraleVel.StandInConfig.Register))]

namespace DraleVel
{
    /// <summary>
    /// Before the application starts, points the LINQ to SQL data context at the SQL Server
    /// stand-in (stubs/SqlServerStandIn), which hands the work on to PostgreSQL. EF reaches it
    /// through the provider of the connection string (Web.config). Under Mono it also adds the
    /// module that keeps the request in async actions.
    /// </summary>
    public static class StandInConfig
    {
        public static void Register()
        {
            TelroZa.Context.ParceiroRuralDataContext.FabricaDeConexao = cs => new SqlServerStandIn.StandInConnection(cs);

            // Mono: async actions keep their request (see ContextoDaRequisicaoModule).
            if (Type.GetType("Mono.Runtime") != null)
                HttpApplication.RegisterModule(typeof(ContextoDaRequisicaoModule));
        }
    }
}
