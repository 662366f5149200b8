/*
 * Points Serilog's global logger at the dbo.SystemLog table in SQL Server and creates that table
 * if it is missing.
 */
using Serilog;
using Serilog.Sinks.MSSqlServer;

namespace DraleVel
{
    public static class LoggerConfig
    {
        public static void Register()
        {
            // If this named connection string is absent, the indexer returns null and ToString
            // throws, so startup fails here.
            var connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["TelroZa.Properties.Settings.DraleVelConnectionString"].ToString();

            var sinkOpts = new MSSqlServerSinkOptions() { TableName = "SystemLog", AutoCreateSqlTable = true, SchemaName = "dbo" };

            Log.Logger = new LoggerConfiguration()
                .WriteTo.MSSqlServer(connectionString, sinkOpts)
                .CreateLogger();
        }
    }
}
