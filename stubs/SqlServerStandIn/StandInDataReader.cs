// Stands in for System.Data.SqlClient.SqlDataReader: reads PostgreSQL rows as SQL Server's types (a bit column,
// stored as smallint, read as bool; count(*) as int; citext as string) over an NpgsqlDataReader.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace SqlServerStandIn
{
    public class StandInDataReader : DbDataReader
    {
        private readonly NpgsqlDataReader _leitor;
        private readonly NpgsqlCommand _comando;
        private readonly IDictionary<string, string> _nomes;

        /// <param name="nomes">Column names lower-cased -> as the T-SQL wrote them (GetName gives them back so).</param>
        public StandInDataReader(NpgsqlDataReader leitor, NpgsqlCommand comando, IDictionary<string, string> nomes = null)
        { _leitor = leitor; _comando = comando; _nomes = nomes; }

        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override int Depth => _leitor.Depth;
        public override int FieldCount => _leitor.FieldCount;
        public override bool HasRows => _leitor.HasRows;
        public override bool IsClosed => _leitor.IsClosed;
        public override int RecordsAffected => _leitor.RecordsAffected;

        public override bool Read() => _leitor.Read();
        public override bool NextResult() => _leitor.NextResult();
        public override void Close() => _leitor.Close();
        public override DataTable GetSchemaTable() => _leitor.GetSchemaTable();
        public override IEnumerator GetEnumerator() => new DbEnumerator(this, true);

        public override string GetName(int ordinal)
        {
            var nome = _leitor.GetName(ordinal);
            return _nomes != null && _nomes.TryGetValue(nome, out var escrito) ? escrito : nome;
        }
        public override int GetOrdinal(string name) => _leitor.GetOrdinal(name);
        public override string GetDataTypeName(int ordinal) => _leitor.GetDataTypeName(ordinal);
        public override Type GetFieldType(int ordinal) => _leitor.GetFieldType(ordinal);
        public override bool IsDBNull(int ordinal) => _leitor.IsDBNull(ordinal);
        public override object GetValue(int ordinal) => _leitor.GetValue(ordinal);

        public override int GetValues(object[] values)
        {
            var n = Math.Min(values.Length, FieldCount);
            for (var i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }

        public override bool GetBoolean(int ordinal) => Convert.ToBoolean(GetValue(ordinal));
        public override byte GetByte(int ordinal) => Convert.ToByte(GetValue(ordinal));
        public override char GetChar(int ordinal) => GetValue(ordinal) is string s ? s[0] : Convert.ToChar(GetValue(ordinal));
        public override DateTime GetDateTime(int ordinal) => Convert.ToDateTime(GetValue(ordinal));
        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(GetValue(ordinal));
        public override double GetDouble(int ordinal) => Convert.ToDouble(GetValue(ordinal));
        public override float GetFloat(int ordinal) => Convert.ToSingle(GetValue(ordinal));
        public override Guid GetGuid(int ordinal) => (Guid)GetValue(ordinal);
        public override short GetInt16(int ordinal) => Convert.ToInt16(GetValue(ordinal));
        public override int GetInt32(int ordinal) => Convert.ToInt32(GetValue(ordinal));
        public override long GetInt64(int ordinal) => Convert.ToInt64(GetValue(ordinal));
        public override string GetString(int ordinal) => Convert.ToString(GetValue(ordinal));
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => _leitor.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => _leitor.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);

        public override T GetFieldValue<T>(int ordinal)
        {
            var valor = GetValue(ordinal);
            if (valor is T t) return t;
            if (valor is DBNull) return default(T);
            var tipo = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)(tipo.IsEnum ? Enum.ToObject(tipo, valor) : Convert.ChangeType(valor, tipo));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { _leitor.Dispose(); _comando.Dispose(); }
            base.Dispose(disposing);
        }
    }
}
