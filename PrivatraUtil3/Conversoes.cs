/*
 * Convenience extensions that all pass text through ConversaoHelper.To, and so through
 * Conversor.TentarConverter, falling back to a default.
 */
using System;
using PrivatraUtil3.Conversores;

namespace PrivatraUtil3
{
    public static class IntHelper
    {
        /// <summary>
        /// Integers go through Convert.ChangeType, so "42" gives 42, while "1.234" or "abc" gives
        /// padrao.
        /// </summary>
        public static int ToInt32(this string valor, int padrao = 0) => valor.To(padrao);
    }

    public static class ObjectHelper
    {
        public static bool ToBoolean(object valor, bool padrao = false)
        {
            // A bool passes straight through; anything else is written as pt-BR text and parsed,
            // so null yields padrao.
            return valor is bool booleano ? booleano : Convert.ToString(valor, Conversor.Cultura).ToBoolean(padrao);
        }
    }

    public static class ConversaoHelper
    {
        /// <summary>
        /// The text converted to T (nullable types too), or padrao when it is empty or not a T.
        /// </summary>
        public static T To<T>(this string valor, T padrao = default(T))
        {
            // TentarConverter returns the underlying value boxed, which unboxes to either T or its
            // nullable form.
            return Conversor.TentarConverter(valor, typeof(T), out var resultado) ? (T)resultado : padrao;
        }

        public static decimal ToDecimal(this string valor, decimal padrao) => valor.To(padrao);

        public static bool ToBoolean(this string valor, bool padrao = false) => valor.To(padrao);

        /// <summary>
        /// The default of DateTime? is null, so text that is not a date gives null.
        /// </summary>
        public static DateTime? ToDateTimeOrNull(this string valor) => valor.To<DateTime?>();
    }
}
