using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace PrivatraUtil3
{
    public static class StringHelper
    {
        /// <summary>
        /// Turns a search text into a LIKE pattern: "joao silva" gives "%joao%silva%".
        /// </summary>
        public static string MakeLike(this string valor)
        {
            var palavras = (valor ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return "%" + string.Join("%", palavras) + (palavras.Length > 0 ? "%" : "");
        }

        /// <summary>
        /// SQL LIKE in memory (% any text, _ one character), case-insensitive. Inside a query given to
        /// PagedList it becomes SqlMethods.Like.
        /// </summary>
        public static bool Like(this string valor, string padrao)
        {
            if (valor == null || padrao == null) return false;
            var regex = "^" + string.Concat(padrao.Select(c => c == '%' ? ".*" : c == '_' ? "." : Regex.Escape(c.ToString()))) + "$";
            return Regex.IsMatch(valor, regex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        public static bool IsNullOrEmpty(this string valor) => string.IsNullOrEmpty(valor);

        public static bool IsNullOrWhiteSpace(this string valor) => string.IsNullOrWhiteSpace(valor);

        public static string IsEmptyThenNull(this string valor) => string.IsNullOrEmpty(valor) ? null : valor;

        public static string ToStringOrDefault(this string valor, string padrao) => string.IsNullOrEmpty(valor) ? padrao : valor;

        public static string Truncate(this string valor, int tamanhoMaximo)
        {
            return valor != null && valor.Length > tamanhoMaximo ? valor.Substring(0, Math.Max(0, tamanhoMaximo)) : valor;
        }

        /// <summary>
        /// Replaces every occurrence of antigo, by default with nothing: Replace("PendenciaAnexo_12", "PendenciaAnexo_") gives "12".
        /// </summary>
        public static string Replace(this string valor, string antigo, string novo = "")
        {
            return valor?.Replace(antigo, novo ?? "");
        }

        /// <summary>
        /// The first letter in upper case ("março" gives "Março"), the rest in lower case when restoMinusculo.
        /// </summary>
        public static string ToUpperFirstLetter(this string valor, bool restoMinusculo = false)
        {
            if (string.IsNullOrEmpty(valor)) return valor;
            var resto = valor.Substring(1);
            return char.ToUpper(valor[0]) + (restoMinusculo ? resto.ToLower() : resto);
        }

        public static string ReplaceLastOccurance(string valor, string antigo, string novo)
        {
            var indice = valor?.LastIndexOf(antigo, StringComparison.Ordinal) ?? -1;
            return indice < 0 ? valor : valor.Substring(0, indice) + novo + valor.Substring(indice + antigo.Length);
        }

        /// <summary>
        /// The word in the plural when quantidade is above one: ToPlural("categoria", 2) gives "categorias".
        /// </summary>
        public static string ToPlural(string palavra, int quantidade)
        {
            return quantidade > 1 ? palavra + "s" : palavra;
        }

        public static StringBuilder AppendFormatLine(this StringBuilder builder, string formato, params object[] argumentos)
        {
            return builder.AppendFormat(formato, argumentos).AppendLine();
        }
    }
}
