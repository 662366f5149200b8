// Stands in for System.Data.SqlClient.SqlDataReader: reads PostgreSQL rows as SQL Server's types (a bit column,
// stored as smallint, read as bool; count(*) as int; citext as string) over an NpgsqlDataReader.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Npgsql;

namespace SqlServerStandIn
{
    public class StandInDataReader : DbDataReader
    {
        // SQL Server runs with MultipleActiveResultSets (EF lazy loading reads while a query is still being read); Npgsql
        // allows one open reader per connection, so every result is read into memory at once and the Npgsql reader closed.
        private sealed class Resultado
        {
            public string[] Nomes; public Type[] Tipos; public string[] NomesDosTipos; public List<object[]> Linhas = new List<object[]>();
        }

        private readonly List<Resultado> _resultados = new List<Resultado>();
        private readonly DataTable _esquema;
        private readonly int _registrosAfetados;
        private readonly IDictionary<string, string> _nomes;
        private int _resultado, _linha = -1;
        private bool _fechado;

        /// <param name="nomes">Column names lower-cased -> as the T-SQL wrote them (GetName gives them back so).</param>
        public StandInDataReader(NpgsqlDataReader leitor, NpgsqlCommand comando, IDictionary<string, string> nomes = null)
        {
            _nomes = nomes;
            using (comando)
            using (leitor)
            {
                _esquema = leitor.FieldCount > 0 ? leitor.GetSchemaTable() : null;
                do
                {
                    var r = new Resultado { Nomes = new string[leitor.FieldCount], Tipos = new Type[leitor.FieldCount], NomesDosTipos = new string[leitor.FieldCount] };
                    for (var i = 0; i < leitor.FieldCount; i++) { r.Nomes[i] = leitor.GetName(i); r.Tipos[i] = leitor.GetFieldType(i); r.NomesDosTipos[i] = leitor.GetDataTypeName(i); }
                    // smallint is the stand-in's bit (no column of either data layer is a smallint or tinyint): read as SQL Server's bit.
                    var bits = Enumerable.Range(0, leitor.FieldCount).Where(i => r.NomesDosTipos[i] == "smallint").ToArray();
                    foreach (var i in bits) { r.Tipos[i] = typeof(bool); r.NomesDosTipos[i] = "bit"; if (_resultados.Count == 0) _esquema.Rows[i]["DataType"] = typeof(bool); }
                    while (leitor.Read()) { var valores = new object[leitor.FieldCount]; leitor.GetValues(valores); foreach (var i in bits) if (valores[i] is short b) valores[i] = b != 0; r.Linhas.Add(valores); }
                    _resultados.Add(r);
                } while (leitor.NextResult());
                _registrosAfetados = leitor.RecordsAffected;
            }
        }

        private Resultado Atual => _resultados[_resultado];
        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override int Depth => 0;
        public override int FieldCount => Atual.Nomes.Length;
        public override bool HasRows => Atual.Linhas.Count > 0;
        public override bool IsClosed => _fechado;
        public override int RecordsAffected => _registrosAfetados;

        public override bool Read() { if (_linha < Atual.Linhas.Count) _linha++; return _linha < Atual.Linhas.Count; }
        public override bool NextResult() { if (_resultado + 1 >= _resultados.Count) return false; _resultado++; _linha = -1; return true; }
        public override void Close() => _fechado = true;
        public override DataTable GetSchemaTable() => _esquema;
        public override IEnumerator GetEnumerator() => new DbEnumerator(this, true);

        public override string GetName(int ordinal)
        {
            var nome = Atual.Nomes[ordinal];
            return _nomes != null && _nomes.TryGetValue(nome, out var escrito) ? escrito : nome;
        }
        public override int GetOrdinal(string name)
        {
            var i = Array.IndexOf(Atual.Nomes, name);
            if (i < 0) i = Array.FindIndex(Atual.Nomes, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            return i >= 0 ? i : throw new IndexOutOfRangeException(name);
        }
        public override string GetDataTypeName(int ordinal) => Atual.NomesDosTipos[ordinal];
        public override Type GetFieldType(int ordinal) => Atual.Tipos[ordinal];
        public override bool IsDBNull(int ordinal) => GetValue(ordinal) is DBNull;
        public override object GetValue(int ordinal) => Atual.Linhas[_linha][ordinal];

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
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => Copiar((byte[])GetValue(ordinal), dataOffset, buffer, bufferOffset, length);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => Copiar(GetString(ordinal).ToCharArray(), dataOffset, buffer, bufferOffset, length);

        private static long Copiar<T>(T[] origem, long inicio, T[] destino, int deslocamento, int tamanho)
        {
            if (destino == null) return origem.Length;
            var n = (int)Math.Max(0, Math.Min(tamanho, origem.Length - inicio));
            Array.Copy(origem, inicio, destino, deslocamento, n);
            return n;
        }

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
            if (disposing) _fechado = true;
            base.Dispose(disposing);
        }
    }
}
