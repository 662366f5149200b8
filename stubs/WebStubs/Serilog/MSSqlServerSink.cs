// Stand-in for the Serilog.Sinks.MSSqlServer package (it needs SQL Server's own client): writes each event as a row of
// the log table (standard columns Message, MessageTemplate, Level, TimeStamp, Exception, Properties as XML) through
// ADO.NET. The connection comes from MSSqlServerSink.ConnectionFactory: by default from the ADO.NET provider that the
// config's connection string with this value names (providerName), else "System.Data.SqlClient". The table itself belongs to the project's schema: AutoCreateSqlTable creates nothing here.
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Transactions;
using System.Xml.Linq;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Debugging;
using Serilog.Events;
using Serilog.Sinks.MSSqlServer;

namespace Serilog.Sinks.MSSqlServer
{
    public class MSSqlServerSinkOptions
    {
        public string TableName { get; set; }
        public string SchemaName { get; set; } = "dbo";
        public bool AutoCreateSqlTable { get; set; }
    }

    public sealed class MSSqlServerSink : ILogEventSink
    {
        /// <summary>Makes the (closed) connection for a connection string.</summary>
        public static Func<string, DbConnection> ConnectionFactory { get; set; } = cadeia =>
        {
            var provedor = ConfigurationManager.ConnectionStrings.Cast<ConnectionStringSettings>().FirstOrDefault(q => q.ConnectionString == cadeia)?.ProviderName;
            var conexao = DbProviderFactories.GetFactory(string.IsNullOrEmpty(provedor) ? "System.Data.SqlClient" : provedor).CreateConnection();
            conexao.ConnectionString = cadeia;
            return conexao;
        };

        private readonly string _cadeiaDeConexao;
        private readonly string _comando;
        private readonly object _trava = new object();

        public MSSqlServerSink(string connectionString, MSSqlServerSinkOptions sinkOptions)
        {
            _cadeiaDeConexao = connectionString;
            _comando = $"INSERT INTO [{sinkOptions.SchemaName ?? "dbo"}].[{sinkOptions.TableName}] ([Message], [MessageTemplate], [Level], [TimeStamp], [Exception], [Properties]) " +
                "VALUES (@Message, @MessageTemplate, @Level, @TimeStamp, @Exception, @Properties)";
        }

        public void Emit(LogEvent logEvent)
        {
            try
            {
                var propriedades = new XElement("properties", logEvent.Properties.Select(p =>
                    new XElement("property", new XAttribute("key", p.Key), p.Value is ScalarValue s ? s.Value?.ToString() : p.Value.ToString())));
                // The package writes in batches from its own thread, outside the caller's TransactionScope; here the row is
                // written at once, so the ambient transaction is suppressed (else the log connection joins it as a second one).
                lock (_trava)
                using (new TransactionScope(TransactionScopeOption.Suppress))
                using (var conexao = ConnectionFactory(_cadeiaDeConexao))
                {
                    conexao.Open();
                    using (var comando = conexao.CreateCommand())
                    {
                        comando.CommandText = _comando;
                        Parametro(comando, "@Message", DbType.String, logEvent.RenderMessage());
                        Parametro(comando, "@MessageTemplate", DbType.String, logEvent.MessageTemplate.Text);
                        Parametro(comando, "@Level", DbType.String, logEvent.Level.ToString());
                        Parametro(comando, "@TimeStamp", DbType.DateTime, logEvent.Timestamp.LocalDateTime);
                        Parametro(comando, "@Exception", DbType.String, logEvent.Exception?.ToString());
                        Parametro(comando, "@Properties", DbType.String, propriedades.ToString(SaveOptions.DisableFormatting));
                        comando.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                SelfLog.WriteLine("Unable to write log event to the database: {0}", e);
            }
        }

        private static void Parametro(DbCommand comando, string nome, DbType tipo, object valor)
        {
            var p = comando.CreateParameter();
            p.ParameterName = nome;
            p.DbType = tipo;
            p.Value = valor ?? DBNull.Value;
            comando.Parameters.Add(p);
        }
    }
}

namespace Serilog
{
    public static class LoggerConfigurationMSSqlServerExtensions
    {
        public static LoggerConfiguration MSSqlServer(this LoggerSinkConfiguration loggerConfiguration, string connectionString,
            MSSqlServerSinkOptions sinkOptions, LogEventLevel restrictedToMinimumLevel = LevelAlias.Minimum) =>
            loggerConfiguration.Sink(new MSSqlServerSink(connectionString, sinkOptions), restrictedToMinimumLevel);
    }
}
