using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace IronBug.Helpers
{
    public static class StringHelper
    {
        public static string RemoveAccents(string text)
        {
            if (text == null)
            {
                return null;
            }

            var letters = text.Normalize(NormalizationForm.FormD)
                .Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark);

            return new string(letters.ToArray()).Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// The first letter in upper case; with restToLower the others in lower case.
        /// </summary>
        public static string ToUpperFirstLetter(this string text, bool restToLower = false)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            var rest = text.Substring(1);

            return char.ToUpper(text[0]) + (restToLower ? rest.ToLower() : rest);
        }

        /// <summary>
        /// Line breaks as HTML &lt;br/&gt;.
        /// </summary>
        public static string Nl2Br(this string text)
        {
            return text?.Replace("\r\n", "<br/>").Replace("\n", "<br/>").Replace("\r", "<br/>");
        }
    
        public static string ReplaceLastOccurance(this string text, string find, string replace)
        {
            var index = text.LastIndexOf(find, System.StringComparison.Ordinal);

            return index < 0 ? text : text.Remove(index, find.Length).Insert(index, replace);
        }

        public static string OnlyNumbers(this string text)
        {
            return Regex.Replace(text ?? "", "[^0-9]", "");
        }

        /// <summary>
        /// A CPF as 000.000.000-00 (its digits, left-padded with zeros to 11).
        /// </summary>
        public static string CpfFormat(this string cpf)
        {
            return Regex.Replace(cpf.OnlyNumbers().PadLeft(11, '0'), @"^(\d{3})(\d{3})(\d{3})(\d{2})$", "$1.$2.$3-$4");
        }

        /// <summary>
        /// A CNPJ as 00.000.000/0000-00 (its digits, left-padded with zeros to 14).
        /// </summary>
        public static string CnpjFormat(this string cnpj)
        {
            return Regex.Replace(cnpj.OnlyNumbers().PadLeft(14, '0'), @"^(\d{2})(\d{3})(\d{3})(\d{4})(\d{2})$", "$1.$2.$3/$4-$5");
        }

        /// <summary>
        /// At most maxLength characters; a cut text ends in "..." (within maxLength) unless ellipsis is false.
        /// </summary>
        public static string Truncate(this string text, int maxLength, bool ellipsis = true)
        {
            if (text == null || text.Length <= maxLength)
            {
                return text;
            }

            return ellipsis && maxLength > 3 ? text.Substring(0, maxLength - 3) + "..." : text.Substring(0, maxLength);
        }

        /// <summary>
        /// True for 1, true, s, sim, y, yes (any case, spaces around ignored); false otherwise.
        /// </summary>
        public static bool ToBoolean(this string text)
        {
            var value = (text ?? "").Trim().ToLowerInvariant();

            return value == "1" || value == "true" || value == "s" || value == "sim" || value == "y" || value == "yes";
        }
    }
}
