// Stands in for EF6's SQL Server provider (System.Data.Entity.SqlServer.SqlProviderServices) on PostgreSQL: EF's own
// SqlProviderServices writes the T-SQL and gives the manifest (token "2012"); the commands run through StandInCommand.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure.DependencyResolution;
using System.Data.Entity.SqlServer;
using System.Data.SqlClient;

namespace SqlServerStandIn
{
    public sealed class StandInProviderServices : DbProviderServices
    {
        public const string ManifestToken = "2012";
        public static readonly StandInProviderServices Instance = new StandInProviderServices();

        protected override string GetDbProviderManifestToken(DbConnection connection) => ManifestToken;

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) =>
            SqlProviderServices.Instance.GetProviderManifest(manifestToken);

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree) =>
            new Definicao(SqlProviderServices.Instance.CreateCommandDefinition(providerManifest, commandTree));

        /// <summary>The database is made by the schema file, not by EF: it exists when the connection opens.</summary>
        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            var aberta = connection.State == System.Data.ConnectionState.Open;
            try { if (!aberta) connection.Open(); return true; }
            catch (Npgsql.NpgsqlException) { return false; }
            finally { if (!aberta) connection.Close(); }
        }

        private sealed class Definicao : DbCommandDefinition
        {
            private readonly DbCommandDefinition _sql;
            public Definicao(DbCommandDefinition sql) { _sql = sql; }

            public override DbCommand CreateCommand()
            {
                var origem = _sql.CreateCommand();
                var comando = new StandInCommand { CommandText = origem.CommandText, CommandType = origem.CommandType };
                if (origem.CommandTimeout > 0) comando.CommandTimeout = origem.CommandTimeout;
                foreach (SqlParameter p in origem.Parameters)
                    comando.Parameters.Add(new StandInParameter
                    {
                        ParameterName = p.ParameterName, SqlDbType = p.SqlDbType, Direction = p.Direction, IsNullable = p.IsNullable,
                        Size = p.Size, Precision = p.Precision, Scale = p.Scale, Value = p.Value,
                    });
                return comando;
            }
        }
    }

    /// <summary>
    /// Registers the stand-in with EF6 under the invariant name "SqlServerStandIn" (the providerName of the connection string).
    /// Use it with &lt;entityFramework codeConfigurationType="SqlServerStandIn.StandInDbConfiguration, SqlServerStandIn"&gt;
    /// or DbConfiguration.SetConfiguration(new StandInDbConfiguration()) before the first context.
    /// </summary>
    public class StandInDbConfiguration : DbConfiguration
    {
        public StandInDbConfiguration()
        {
            SetProviderFactory(StandInProviderFactory.InvariantName, StandInProviderFactory.Instance);
            SetProviderServices(StandInProviderFactory.InvariantName, StandInProviderServices.Instance);
            AddDependencyResolver(new SemInicializador());
        }

        /// <summary>
        /// The database comes from the schema file, never from EF: every context gets the NullDatabaseInitializer (EF's
        /// default one would probe dbo.__MigrationHistory, and a failed statement aborts a PostgreSQL transaction).
        /// </summary>
        private sealed class SemInicializador : IDbDependencyResolver
        {
            public object GetService(Type type, object key) =>
                type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IDatabaseInitializer<>)
                    ? Activator.CreateInstance(typeof(NullDatabaseInitializer<>).MakeGenericType(type.GetGenericArguments()))
                    : null;

            public IEnumerable<object> GetServices(Type type, object key)
            {
                var servico = GetService(type, key);
                return servico == null ? Enumerable.Empty<object>() : new[] { servico };
            }
        }
    }
}
