/*
 * TentarConverter trims the text, unwraps a nullable target and picks a branch by type. Strings
 * are returned as they are, bool goes through TentarBoolean and DateTime through Data.TentarLer.
 * Enums are read by number or name, and the three floating types through a pt-BR decimal parse.
 * Any other type goes through Convert.ChangeType with pt-BR.
 */
using System;
using System.Globalization;
using PrivatraUtil3.Datas;

namespace PrivatraUtil3.Conversores
{
    /// <summary>
    /// Converts form and setting texts, written the Brazilian way ("1.234,56", "31/12/2020"), into values.
    /// Each method returns false when the text is empty or doesn't read as the asked type.
    /// </summary>
    public static class Conversor
    {
        public static readonly CultureInfo Cultura = new CultureInfo("pt-BR");

        public static bool TentarConverter(string valor, Type tipo, out object resultado)
        {
            resultado = null;
            // Nullable targets are converted as their underlying type, so int? reads the same way
            // as int.
            tipo = Nullable.GetUnderlyingType(tipo) ?? tipo;
            valor = valor?.Trim();
            if (string.IsNullOrEmpty(valor)) return false;

            if (tipo == typeof(string)) { resultado = valor; return true; }
            if (tipo == typeof(bool))
            {
                var booleano = TentarBoolean(valor);
                resultado = booleano;
                return booleano != null;
            }
            if (tipo == typeof(DateTime))
            {
                var ok = Data.TentarLer(valor, out var data);
                resultado = data;
                return ok;
            }
            if (tipo.IsEnum)
            {
                // Digits become the enum value even if no member is defined with that number;
                // otherwise the name is matched ignoring case.
                if (long.TryParse(valor, out var numero)) { resultado = Enum.ToObject(tipo, numero); return true; }
                try { resultado = Enum.Parse(tipo, valor, true); return true; } catch (ArgumentException) { return false; }
            }
            if (tipo == typeof(decimal) || tipo == typeof(double) || tipo == typeof(float))
            {
                // Parsed as decimal in pt-BR, so "1.234,56" gives 1234.56 and a currency symbol is
                // accepted. Numbers outside the decimal range fail here before reaching double or
                // float.
                if (!decimal.TryParse(valor, NumberStyles.Number | NumberStyles.AllowCurrencySymbol, Cultura, out var numero)) return false;
                resultado = Convert.ChangeType(numero, tipo, CultureInfo.InvariantCulture);
                return true;
            }
            try
            {
                // Only format, cast and overflow failures turn into false; any other exception
                // from ChangeType propagates to the caller.
                resultado = Convert.ChangeType(valor, tipo, Cultura);
                return true;
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads a check box value: MVC posts "true,false" for a ticked box, so only the first value counts.
        /// </summary>
        private static bool? TentarBoolean(string valor)
        {
            // The first value is lower-cased before matching, so "Sim" and "TRUE" both read as
            // true. Any other text gives null, which TentarConverter reports as a failure.
            switch (valor.Split(',')[0].Trim().ToLowerInvariant())
            {
                case "true": case "1": case "on": case "sim": case "s": return true;
                case "false": case "0": case "off": case "nao": case "não": case "n": return false;
                default: return null;
            }
        }
    }
}
