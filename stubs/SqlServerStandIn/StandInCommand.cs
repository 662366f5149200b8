// Stands in for System.Data.SqlClient.SqlCommand / SqlParameter / SqlParameterCollection: the T-SQL that EF6,
// LINQ to SQL and the hand-written queries send is rewritten to PostgreSQL (TSqlRewriter) and run by Npgsql.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    /// <summary>
    /// Each ADO.NET command is turned into an Npgsql command when it runs. CriarComandoNpgsql
    /// passes CommandText through TSqlRewriter.Rewrite, copies the timeout and the Npgsql
    /// transaction of a StandInTransaction, and converts each StandInParameter. A parameter's
    /// SqlDbType comes from its set type or, failing that, from its value, and is then mapped to an
    /// NpgsqlDbType. For a reader, a name dictionary goes to Rewrite and then to StandInDataReader.
    /// A connection that is not a StandInConnection throws.
    /// </summary>
    public class StandInCommand : DbCommand
    {
        private readonly StandInParameterCollection _parametros = new StandInParameterCollection();

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbTransaction DbTransaction { get; set; }
        protected override DbParameterCollection DbParameterCollection => _parametros;

        /// <summary>
        /// SqlCommand's Cancel tries to stop the running command and its Prepare prepares the
        /// command on the server; here both do nothing.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new StandInParameter();

        /// <summary>The Npgsql command that runs this one: the text rewritten, the parameters converted.</summary>
        public NpgsqlCommand CriarComandoNpgsql() => CriarComandoNpgsql(null);

        private NpgsqlCommand CriarComandoNpgsql(IDictionary<string, string> nomes)
        {
            var conexao = DbConnection as StandInConnection
                ?? throw new InvalidOperationException("StandInCommand needs a StandInConnection.");
            var comando = new NpgsqlCommand(TSqlRewriter.Rewrite(CommandText, nomes), conexao.Npgsql)
            {
                CommandTimeout = CommandTimeout,
                Transaction = (DbTransaction as StandInTransaction)?.Npgsql,
            };
            if (CommandType == CommandType.StoredProcedure) comando.CommandType = CommandType.StoredProcedure;
            foreach (StandInParameter p in _parametros) comando.Parameters.Add(p.CriarParametroNpgsql());
            return comando;
        }

        public override int ExecuteNonQuery()
        {
            using (var comando = CriarComandoNpgsql()) return comando.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            using (var comando = CriarComandoNpgsql()) return comando.ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            var nomes = new Dictionary<string, string>();
            var comando = CriarComandoNpgsql(nomes);
            // SequentialAccess is removed from the behavior passed on, unlike SqlCommand, which
            // honors it.
            return new StandInDataReader(comando.ExecuteReader(behavior & ~CommandBehavior.SequentialAccess), comando, nomes);
        }
    }

    public class StandInParameter : DbParameter
    {
        private SqlDbType? _tipo;

        /// <summary>Set by LINQ to SQL (through reflection) and by the EF provider, as on SqlParameter.</summary>
        public SqlDbType SqlDbType
        {
            get => _tipo ?? TipoDoValor(Value);
            set => _tipo = value;
        }

        public override DbType DbType
        {
            get => ParaDbType(SqlDbType);
            set => _tipo = DeDbType(value);
        }

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() => _tipo = null;

        public NpgsqlParameter CriarParametroNpgsql()
        {
            var valor = Value ?? DBNull.Value;
            var tipo = _tipo ?? (valor is DBNull ? (SqlDbType?)null : TipoDoValor(valor));
            var p = new NpgsqlParameter { ParameterName = ParameterName, Direction = Direction };
            if (tipo != null) p.NpgsqlDbType = ParaNpgsql(tipo.Value);
            if (valor is bool b) valor = (short)(b ? 1 : 0);
            else if (valor is byte by) valor = (short)by;
            else if (valor is sbyte sb) valor = (short)sb;
            else if (valor is char c) valor = c.ToString();
            else if (valor is Enum) valor = Convert.ChangeType(valor, Enum.GetUnderlyingType(valor.GetType()));
            if (valor != DBNull.Value && p.NpgsqlDbType == NpgsqlDbType.Smallint) valor = Convert.ToInt16(valor);
            p.Value = valor;
            return p;
        }

        private static SqlDbType TipoDoValor(object valor)
        {
            switch (valor)
            {
                case bool _: return SqlDbType.Bit;
                case byte _: return SqlDbType.TinyInt;
                case string _: case char _: return SqlDbType.NVarChar;
                // A DateTime value infers DateTime2 here, where SqlParameter infers DateTime.
                case DateTime _: return SqlDbType.DateTime2;
                case DateTimeOffset _: return SqlDbType.DateTimeOffset;
                case Guid _: return SqlDbType.UniqueIdentifier;
                case byte[] _: return SqlDbType.VarBinary;
                case Enum e: return TipoDoValor(Convert.ChangeType(e, Enum.GetUnderlyingType(e.GetType())));
                case short _: return SqlDbType.SmallInt;
                case int _: return SqlDbType.Int;
                case long _: return SqlDbType.BigInt;
                case decimal _: return SqlDbType.Decimal;
                case double _: return SqlDbType.Float;
                case float _: return SqlDbType.Real;
                case TimeSpan _: return SqlDbType.Time;
                // A value type with no case here falls back to Variant, whereas SqlParameter
                // throws for a type it has no mapping for.
                default: return SqlDbType.Variant;
            }
        }

        private static NpgsqlDbType ParaNpgsql(SqlDbType tipo)
        {
            switch (tipo)
            {
                case SqlDbType.Bit: case SqlDbType.TinyInt: case SqlDbType.SmallInt: return NpgsqlDbType.Smallint;
                case SqlDbType.Int: return NpgsqlDbType.Integer;
                case SqlDbType.BigInt: return NpgsqlDbType.Bigint;
                case SqlDbType.Decimal: case SqlDbType.Money: case SqlDbType.SmallMoney: return NpgsqlDbType.Numeric;
                case SqlDbType.Float: return NpgsqlDbType.Double;
                case SqlDbType.Real: return NpgsqlDbType.Real;
                case SqlDbType.Date: return NpgsqlDbType.Date;
                case SqlDbType.Time: return NpgsqlDbType.Time;
                case SqlDbType.DateTime: case SqlDbType.DateTime2: case SqlDbType.SmallDateTime: return NpgsqlDbType.Timestamp;
                case SqlDbType.DateTimeOffset: return NpgsqlDbType.TimestampTz;
                case SqlDbType.UniqueIdentifier: return NpgsqlDbType.Uuid;
                case SqlDbType.Binary: case SqlDbType.VarBinary: case SqlDbType.Image: case SqlDbType.Timestamp: return NpgsqlDbType.Bytea;
                case SqlDbType.Variant: return NpgsqlDbType.Unknown;
                default: return NpgsqlDbType.Citext;
            }
        }

        private static readonly Dictionary<DbType, SqlDbType> DbTypes = new Dictionary<DbType, SqlDbType>
        {
            [DbType.Boolean] = SqlDbType.Bit, [DbType.Byte] = SqlDbType.TinyInt, [DbType.Int16] = SqlDbType.SmallInt,
            [DbType.Int32] = SqlDbType.Int, [DbType.Int64] = SqlDbType.BigInt, [DbType.Decimal] = SqlDbType.Decimal,
            [DbType.Currency] = SqlDbType.Money, [DbType.Double] = SqlDbType.Float, [DbType.Single] = SqlDbType.Real,
            [DbType.Date] = SqlDbType.Date, [DbType.Time] = SqlDbType.Time, [DbType.DateTime] = SqlDbType.DateTime,
            [DbType.DateTime2] = SqlDbType.DateTime2, [DbType.DateTimeOffset] = SqlDbType.DateTimeOffset,
            [DbType.Guid] = SqlDbType.UniqueIdentifier, [DbType.Binary] = SqlDbType.VarBinary, [DbType.String] = SqlDbType.NVarChar,
            [DbType.StringFixedLength] = SqlDbType.NChar, [DbType.AnsiString] = SqlDbType.VarChar,
            [DbType.AnsiStringFixedLength] = SqlDbType.Char, [DbType.Xml] = SqlDbType.Xml, [DbType.Object] = SqlDbType.Variant,
        };

        private static SqlDbType DeDbType(DbType tipo) => DbTypes.TryGetValue(tipo, out var t) ? t : SqlDbType.Variant;
        private static DbType ParaDbType(SqlDbType tipo) => DbTypes.Where(p => p.Value == tipo).Select(p => p.Key).DefaultIfEmpty(DbType.Object).First();
    }

    public class StandInParameterCollection : DbParameterCollection
    {
        private readonly List<StandInParameter> _lista = new List<StandInParameter>();

        public override int Count => _lista.Count;
        public override object SyncRoot => _lista;
        public override int Add(object value) { _lista.Add((StandInParameter)value); return _lista.Count - 1; }
        public override void AddRange(Array values) { foreach (var v in values) Add(v); }
        public override void Clear() => _lista.Clear();
        public override bool Contains(object value) => _lista.Contains(value);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)_lista).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => _lista.GetEnumerator();
        public override int IndexOf(object value) => _lista.IndexOf((StandInParameter)value);
        public override int IndexOf(string parameterName) => _lista.FindIndex(p => Nome(p.ParameterName) == Nome(parameterName));
        public override void Insert(int index, object value) => _lista.Insert(index, (StandInParameter)value);
        public override void Remove(object value) => _lista.Remove((StandInParameter)value);
        public override void RemoveAt(int index) => _lista.RemoveAt(index);
        public override void RemoveAt(string parameterName) => RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => _lista[index];
        protected override DbParameter GetParameter(string parameterName) => _lista[IndexOf(parameterName)];
        protected override void SetParameter(int index, DbParameter value) => _lista[index] = (StandInParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => _lista[IndexOf(parameterName)] = (StandInParameter)value;

        private static string Nome(string nome) => (nome ?? "").TrimStart('@');
    }
}
