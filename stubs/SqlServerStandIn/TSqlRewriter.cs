// Stands in for SQL Server's T-SQL dialect: rewrites the T-SQL that EF6 (SqlProviderServices, token 2012), LINQ to SQL
// (2008 mode) and the hand-written queries send into PostgreSQL 15 (with the shims of standin.sql).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public static class TSqlRewriter
    {
        private enum K { Ws, Word, Ident, Str, Num, Param, Sym }

        private struct T
        {
            public K K; public string S;
            public T(K k, string s) { K = k; S = s; }
            public bool Is(string s) => (K == K.Word || K == K.Sym) && string.Equals(S, s, StringComparison.OrdinalIgnoreCase);
        }

        public static string Rewrite(string sql) => Rewrite(sql, null);

        /// <summary>Rewrites the T-SQL; <paramref name="nomes"/> receives each [name] lower-cased -> as written, so that the
        /// reader can give back the column names in the case the generators expect.</summary>
        public static string Rewrite(string sql, IDictionary<string, string> nomes)
        {
            if (string.IsNullOrWhiteSpace(sql)) return sql;
            var t = Tokenize(IdentityBatch(sql));
            if (nomes != null)
                foreach (var x in t.Where(x => x.K == K.Ident)) nomes[x.S.ToLowerInvariant()] = x.S;
            return new Emitter(t).Emit(0, t.Count);
        }

        // ---- identity batches: the DML and the SELECT of the generated values become one statement with RETURNING ----
        private const RegexOptions Op = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        private static readonly Regex OutputKeys = new Regex(@"^\s*DECLARE\s+@generated_keys\s+table\s*\(.*?\)\s*(?<ins>INSERT\b.*?)\s*OUTPUT\s+inserted\.\S+(?:\s*,\s*inserted\.\S+)*\s+INTO\s+@generated_keys\s*(?<vals>.*?)\s*SELECT\s+(?<cols>.*?)\s+FROM\s+@generated_keys\b.*$", Op);
        private static readonly Regex SelectAfterDml = new Regex(@"^(?<dml>\s*(?:INSERT|UPDATE)\b.*?)\s*\bSELECT\s+(?<cols>.*?)\s+FROM\s+(?:\[[^\]]+\]\.)?\[[^\]]+\](?:\s+AS\s+(?<al>\[[^\]]+\]|\w+))?\s+WHERE\s+(?<cond>.*(?:@@ROWCOUNT|SCOPE_IDENTITY).*)$", Op);
        private static readonly Regex ScopeIdentityValue = new Regex(@"^(?<dml>\s*INSERT\b.*?)\s*SELECT\s+CONVERT\s*\(\s*(?<tipo>\w+)\s*,\s*SCOPE_IDENTITY\s*\(\s*\)\s*\)\s+AS\s+(?<al>\[value\]|value)\s*;?\s*$", Op);

        private static readonly Regex Truncate = new Regex(@"^\s*TRUNCATE\s+TABLE\s+[^\s;]+\s*;?\s*$", Op);

        private static string IdentityBatch(string sql)
        {
            // SQL Server's TRUNCATE TABLE also starts the identity over.
            if (Truncate.IsMatch(sql)) return sql.Trim().TrimEnd(';') + " RESTART IDENTITY";
            var m = OutputKeys.Match(sql);
            if (m.Success)
                return m.Groups["ins"].Value + " " + m.Groups["vals"].Value + " RETURNING " + Regex.Replace(m.Groups["cols"].Value, @"\b\w+\.(?=\[)", "");
            m = ScopeIdentityValue.Match(sql);
            if (m.Success)
                return m.Groups["dml"].Value + " RETURNING CAST(lastval() AS " + m.Groups["tipo"].Value + ") AS " + m.Groups["al"].Value;
            m = SelectAfterDml.Match(sql);
            if (m.Success && !Regex.IsMatch(m.Groups["dml"].Value, @"\bSELECT\b", Op))
            {
                var cols = m.Groups["cols"].Value;
                if (m.Groups["al"].Success) cols = cols.Replace(m.Groups["al"].Value + ".", "");
                return m.Groups["dml"].Value + " RETURNING " + cols;
            }
            return sql;
        }

        // ---- tokens ----
        private static List<T> Tokenize(string s)
        {
            var r = new List<T>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i]; int st = i;
                if (char.IsWhiteSpace(c)) { while (i < n && char.IsWhiteSpace(s[i])) i++; r.Add(new T(K.Ws, s.Substring(st, i - st))); }
                else if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; r.Add(new T(K.Ws, s.Substring(st, i - st))); }
                else if (c == '/' && i + 1 < n && s[i + 1] == '*') { var e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; r.Add(new T(K.Ws, s.Substring(st, i - st))); }
                else if (c == '[' || c == '"')
                {
                    char fim = c == '[' ? ']' : '"'; var sb = new StringBuilder(); i++;
                    while (i < n) { if (s[i] == fim) { if (i + 1 < n && s[i + 1] == fim) { sb.Append(fim); i += 2; continue; } i++; break; } sb.Append(s[i++]); }
                    r.Add(new T(K.Ident, sb.ToString()));
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    int ini = ++i;
                    while (i < n) { if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { i += 2; continue; } break; } i++; }
                    r.Add(new T(K.Str, s.Substring(ini, Math.Min(i, n) - ini))); i++;
                }
                else if (c == '@') { i++; while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '$' || s[i] == '#')) i++; r.Add(new T(K.Param, s.Substring(st, i - st))); }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1]))) { while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++; r.Add(new T(K.Num, s.Substring(st, i - st))); }
                else if (char.IsLetter(c) || c == '_' || c == '#') { while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '$' || s[i] == '#')) i++; r.Add(new T(K.Word, s.Substring(st, i - st))); }
                else
                {
                    var dois = i + 1 < n ? s.Substring(i, 2) : "";
                    var len = dois == "<=" || dois == ">=" || dois == "<>" || dois == "!=" || dois == "::" || dois == "||" ? 2 : 1;
                    r.Add(new T(K.Sym, s.Substring(i, len))); i += len;
                }
            }
            return r;
        }

        private static readonly Dictionary<int, string> Estilos = new Dictionary<int, string>
        {
            [101] = "MM/DD/YYYY", [102] = "YYYY.MM.DD", [103] = "DD/MM/YYYY", [104] = "DD.MM.YYYY", [105] = "DD-MM-YYYY",
            [108] = "HH24:MI:SS", [111] = "YYYY/MM/DD", [112] = "YYYYMMDD", [120] = "YYYY-MM-DD HH24:MI:SS",
            [121] = "YYYY-MM-DD HH24:MI:SS.MS", [126] = "YYYY-MM-DD\"T\"HH24:MI:SS.MS",
        };

        private static readonly string[] TiposTexto = { "nvarchar", "varchar", "nchar", "char", "ntext", "text", "sysname", "xml" };

        /// <summary>A T-SQL type name (with its arguments) as PostgreSQL names it.</summary>
        public static string MapType(string tipo)
        {
            var m = Regex.Match(tipo.Trim(), @"^\[?(?<n>\w+)\]?\s*(?<a>\(.*\))?$", Op);
            if (!m.Success) return tipo;
            switch (m.Groups["n"].Value.ToLowerInvariant())
            {
                case "bit": case "tinyint": return "smallint";
                // The length argument is dropped, so CAST(x AS varchar(10)) no longer cuts the
                // text to ten characters as SQL Server does.
                case "nvarchar": case "varchar": case "nchar": case "char": case "ntext": case "text": case "sysname": case "xml": return "citext";
                case "datetime": case "datetime2": case "smalldatetime": return "timestamp";
                // timestamptz keeps the instant but not the offset it was written with, unlike SQL
                // Server's datetimeoffset.
                case "datetimeoffset": return "timestamptz";
                case "uniqueidentifier": return "uuid";
                case "varbinary": case "binary": case "image": case "rowversion": case "timestamp": return "bytea";
                case "float": return "double precision";
                case "money": case "smallmoney": return "numeric(19,4)";
                case "int": return "integer";
                case "time": return "time";
                default: return m.Groups["n"].Value.ToLowerInvariant() + m.Groups["a"].Value;
            }
        }

        private sealed class Emitter
        {
            private readonly List<T> _t;
            public Emitter(List<T> t) { _t = t; }

            private int Next(int k, int j) { for (k++; k < j; k++) if (_t[k].K != K.Ws) return k; return -1; }

            private int Close(int k, int j)
            {
                for (int d = 0; k < j; k++)
                {
                    if (_t[k].K != K.Sym) continue;
                    if (_t[k].S == "(") d++;
                    else if (_t[k].S == ")" && --d == 0) return k;
                }
                return -1;
            }

            /// <summary>Start indexes of the comma-separated arguments inside (a, b), plus b.</summary>
            private List<int> Args(int a, int b)
            {
                var r = new List<int> { a + 1 };
                for (int k = a + 1, d = 0; k < b; k++)
                    if (_t[k].K == K.Sym)
                    {
                        if (_t[k].S == "(") d++; else if (_t[k].S == ")") d--;
                        else if (_t[k].S == "," && d == 0) r.Add(k + 1);
                    }
                r.Add(b + 1);
                return r;
            }

            private string Raw(int i, int j) => string.Concat(_t.Skip(i).Take(j - i).Select(x => x.S)).Trim();

            public string Emit(int i, int j)
            {
                var sb = new StringBuilder();
                string limite = null;
                for (int k = i; k < j; k++)
                {
                    var t = _t[k];
                    switch (t.K)
                    {
                        case K.Ident: sb.Append('"').Append(t.S.ToLowerInvariant().Replace("\"", "\"\"")).Append('"'); break;
                        case K.Str: sb.Append('\'').Append(t.S).Append('\''); break;
                        case K.Word: k = Word(sb, k, j, ref limite); break;
                        case K.Sym when t.S == "(":
                            var c = Close(k, j);
                            if (c < 0) { sb.Append('('); break; }
                            sb.Append('(').Append(Emit(k + 1, c)).Append(')');
                            k = c; break;
                        case K.Sym when t.S == ";":
                            Limite(sb, ref limite); sb.Append(';'); break;
                        default: sb.Append(t.S); break;
                    }
                }
                Limite(sb, ref limite);
                return sb.ToString();
            }

            private static void Limite(StringBuilder sb, ref string limite)
            {
                if (limite == null) return;
                var fim = sb.Length;
                while (fim > 0 && char.IsWhiteSpace(sb[fim - 1])) fim--;
                sb.Insert(fim, " LIMIT " + limite);
                limite = null;
            }

            private int Word(StringBuilder sb, int k, int j, ref string limite)
            {
                var t = _t[k];
                var u = t.S.ToUpperInvariant();
                var n = Next(k, j);
                var chamada = n >= 0 && _t[n].Is("(");
                var c = chamada ? Close(n, j) : -1;
                if (chamada && c < 0) chamada = false;
                switch (u)
                {
                    case "SELECT":
                        {
                            sb.Append(t.S);
                            var m = n;
                            if (m >= 0 && (_t[m].Is("DISTINCT") || _t[m].Is("ALL"))) m = Next(m, j);
                            if (m < 0 || !_t[m].Is("TOP")) return k;
                            for (var x = k + 1; x < m; x++) sb.Append(_t[x].S);
                            var e = Next(m, j);
                            if (_t[e].Is("(")) { var f = Close(e, j); limite = "(" + Emit(e + 1, f) + ")"; return f; }
                            limite = Emit(e, e + 1);
                            return e;
                        }
                    case "INSERT":
                        sb.Append(t.S);
                        if (n >= 0 && !_t[n].Is("INTO")) sb.Append(" INTO");
                        return k;
                    case "DELETE":
                        sb.Append(t.S);
                        if (n >= 0 && !_t[n].Is("FROM") && _t[n].K != K.Sym) sb.Append(" FROM");
                        return k;
                    case "OUTER":
                    case "CROSS":
                        {
                            if (n < 0 || !_t[n].Is("APPLY")) { sb.Append(t.S); return k; }
                            sb.Append(u == "OUTER" ? "LEFT JOIN LATERAL" : "JOIN LATERAL");
                            var p = Next(n, j);
                            var fim = p;
                            while (fim < j && (_t[fim].K == K.Word || _t[fim].K == K.Ident || _t[fim].Is("."))) fim++;
                            if (fim < j && _t[fim].Is("(")) fim = Close(fim, j);
                            else fim--;
                            var a = Next(fim, j);
                            if (a >= 0 && _t[a].Is("AS")) a = Next(a, j);
                            if (a >= 0 && (_t[a].K == K.Ident || (_t[a].K == K.Word && !Palavras.Contains(_t[a].S.ToUpperInvariant())))) fim = a;
                            sb.Append(Emit(n + 1, fim + 1)).Append(" ON TRUE");
                            return fim;
                        }
                    case "CAST" when chamada:
                        {
                            var a = -1;
                            for (int x = n + 1, d = 0; x < c; x++)
                            {
                                if (_t[x].Is("(")) d++; else if (_t[x].Is(")")) d--;
                                else if (d == 0 && _t[x].Is("AS")) a = x;
                            }
                            if (a < 0) break;
                            sb.Append(t.S).Append('(').Append(Emit(n + 1, a).TrimEnd()).Append(" AS ").Append(MapType(Raw(a + 1, c))).Append(')');
                            return c;
                        }
                    case "CONVERT" when chamada:
                        {
                            var a = Args(n, c);
                            if (a.Count < 3) break;
                            var tipo = MapType(Raw(a[0], a[1] - 1));
                            var expr = Emit(a[1], a[2] - 1).Trim();
                            string fmt = null;
                            // A style missing from Estilos, or one that is not a number, leaves
                            // fmt null and gives a plain CAST, where SQL Server would format by
                            // that style.
                            if (a.Count > 3 && int.TryParse(Raw(a[2], a[3] - 1), out var estilo)) Estilos.TryGetValue(estilo, out fmt);
                            if (fmt != null && tipo == "citext") sb.Append("to_char(").Append(expr).Append(", '").Append(fmt).Append("')");
                            else if (fmt != null && fmt[0] != 'Y' && (tipo == "timestamp" || tipo == "date")) sb.Append("CAST(to_timestamp(").Append(expr).Append(", '").Append(fmt).Append("') AS ").Append(tipo).Append(')');
                            else sb.Append("CAST(").Append(expr).Append(" AS ").Append(tipo).Append(')');
                            return c;
                        }
                    case "DATEADD":
                    case "DATEDIFF":
                    case "DATEPART":
                    case "DATENAME":
                        {
                            if (!chamada) break;
                            var a = Args(n, c);
                            if (a.Count < 3) break;
                            sb.Append(u.ToLowerInvariant()).Append("('").Append(Raw(a[0], a[1] - 1).ToLowerInvariant()).Append("',").Append(Emit(a[1], c)).Append(')');
                            return c;
                        }
                    // lastval() is the last value any sequence gave in the session, not the last
                    // identity of the current scope as SCOPE_IDENTITY is, so a trigger that
                    // inserts into another table with a sequence changes it.
                    case "SCOPE_IDENTITY": sb.Append("lastval"); return k;
                    // COALESCE takes the type of the highest-precedence argument, while SQL
                    // Server's ISNULL takes the first argument's type and can truncate the second.
                    case "ISNULL" when chamada: sb.Append("COALESCE"); return k;
                    case "NEWID" when chamada: sb.Append("gen_random_uuid"); return k;
                    case "COUNT_BIG" when chamada: sb.Append("COUNT"); return k;
                }
                sb.Append(t.S);
                return k;
            }

            private static readonly HashSet<string> Palavras = new HashSet<string>
                { "WHERE", "ON", "LEFT", "RIGHT", "INNER", "OUTER", "CROSS", "JOIN", "ORDER", "GROUP", "HAVING", "UNION", "EXCEPT", "INTERSECT", "OFFSET", "FULL" };
        }
    }
}
