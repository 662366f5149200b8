using System.Text.RegularExpressions;

namespace ParceiroRural.Domain.Helpers
{
    public static class StringHelper
    {
        /// <summary>
        /// Checking-account format of the imports, "NNNNN-N": digits only, left-padded to six,
        /// with the dash before the check digit ("1234-5" and "12345" give "01234-5").
        /// </summary>
        public static string AccountFormat(this string conta)
        {
            var digitos = Regex.Replace(conta ?? string.Empty, "[^0-9]", "").PadLeft(6, '0');
            return digitos.Insert(digitos.Length - 1, "-");
        }
    }
}
