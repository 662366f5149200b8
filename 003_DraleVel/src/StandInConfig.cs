using System.Web;

[assembly: PreApplicationStartMethod(typeof(DraleVel.StandInConfig), nameof(DraleVel.StandInConfig.Register))]

namespace DraleVel
{
    /// <summary>
    /// Before the application starts, points the LINQ to SQL data context at the SQL Server
    /// stand-in (stubs/SqlServerStandIn), which hands the work on to PostgreSQL. EF reaches it
    /// through the provider of the connection string (Web.config).
    /// </summary>
    public static class StandInConfig
    {
        public static void Register()
        {
            TelroZa.Context.ParceiroRuralDataContext.FabricaDeConexao = cs => new SqlServerStandIn.StandInConnection(cs);
        }
    }
}
