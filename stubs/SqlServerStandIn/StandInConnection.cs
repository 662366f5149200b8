// Stands in for System.Data.SqlClient.SqlConnection / SqlTransaction: a connection that reports a SQL Server
// version to LINQ to SQL and EF6 and hands the work on to PostgreSQL through an NpgsqlConnection.
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Transactions;
using Npgsql;

namespace SqlServerStandIn
{
    public class StandInConnection : DbConnection
    {
        /// <summary>What the connection answers for ServerVersion: SQL Server 2012 (LINQ to SQL picks its 2008 mode from it).</summary>
        public const string VersaoDoServidor = "11.00.0000";

        private readonly NpgsqlConnection _conexao = new NpgsqlConnection();
        private string _cadeia;

        public StandInConnection() { _conexao.StateChange += (s, e) => OnStateChange(e); }

        public StandInConnection(string connectionString) : this() { ConnectionString = connectionString; }

        public NpgsqlConnection Npgsql => _conexao;

        /// <summary>An Npgsql connection string; the schema dbo comes first in the search path unless it names one.</summary>
        public override string ConnectionString
        {
            get => _cadeia;
            set
            {
                _cadeia = value;
                var b = new NpgsqlConnectionStringBuilder(value ?? "");
                if (string.IsNullOrEmpty(b.SearchPath)) b.SearchPath = "dbo,public";
                _conexao.ConnectionString = b.ConnectionString;
            }
        }

        public override string Database => _conexao.Database;
        public override string DataSource => _conexao.Host;
        public override string ServerVersion => VersaoDoServidor;
        public override ConnectionState State => _conexao.State;
        public override int ConnectionTimeout => _conexao.ConnectionTimeout;
        protected override DbProviderFactory DbProviderFactory => StandInProviderFactory.Instance;

        public override void ChangeDatabase(string databaseName) => _conexao.ChangeDatabase(databaseName);
        public override void Open() => _conexao.Open();
        public override void Close() => _conexao.Close();
        public override void EnlistTransaction(Transaction transaction) => _conexao.EnlistTransaction(transaction);

        protected override DbTransaction BeginDbTransaction(System.Data.IsolationLevel isolationLevel) =>
            new StandInTransaction(this, _conexao.BeginTransaction(isolationLevel == System.Data.IsolationLevel.Unspecified ? System.Data.IsolationLevel.ReadCommitted : isolationLevel));

        protected override DbCommand CreateDbCommand() => new StandInCommand { Connection = this };

        /// <summary>Runs standin.sql (citext, schema dbo, the T-SQL shim functions), then the given PostgreSQL scripts as they are.</summary>
        public static void PrepararBanco(string connectionString, params string[] scripts)
        {
            using (var recurso = typeof(StandInConnection).Assembly.GetManifestResourceStream("SqlServerStandIn.standin.sql"))
            using (var leitor = new System.IO.StreamReader(recurso))
            using (var conexao = new NpgsqlConnection(connectionString))
            {
                conexao.Open();
                foreach (var sql in new[] { leitor.ReadToEnd() }.Concat(scripts))
                    using (var comando = new NpgsqlCommand(sql, conexao)) comando.ExecuteNonQuery();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _conexao.Dispose();
            base.Dispose(disposing);
        }
    }

    public class StandInTransaction : DbTransaction
    {
        private readonly StandInConnection _conexao;

        public StandInTransaction(StandInConnection conexao, NpgsqlTransaction transacao) { _conexao = conexao; Npgsql = transacao; }

        public NpgsqlTransaction Npgsql { get; }
        protected override DbConnection DbConnection => _conexao;
        public override System.Data.IsolationLevel IsolationLevel => Npgsql.IsolationLevel;
        public override void Commit() => Npgsql.Commit();
        // A COMMIT refused by a deferred foreign key has already ended the transaction: the caller's rollback leaves that error.
        public override void Rollback() { if (!Npgsql.IsCompleted) Npgsql.Rollback(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Npgsql.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Stands in for SqlClientFactory: the factory of the wrapper, under the invariant name "SqlServerStandIn".</summary>
    public sealed class StandInProviderFactory : DbProviderFactory
    {
        public const string InvariantName = "SqlServerStandIn";
        public static readonly StandInProviderFactory Instance = new StandInProviderFactory();

        public override DbConnection CreateConnection() => new StandInConnection();
        public override DbCommand CreateCommand() => new StandInCommand();
        public override DbParameter CreateParameter() => new StandInParameter();
    }
}
