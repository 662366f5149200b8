using System.Linq;

namespace ParceiroRural.Domain.Helpers
{
    public static class DocumentoHelper
    {
        /// <summary>
        /// True for a CPF with valid check digits (11 digits once the mask is removed; all-equal
        /// digits are rejected).
        /// </summary>
        public static bool IsCpf(this string documento)
        {
            var d = Digitos(documento);
            return d.Length == 11 && d.Distinct().Count() > 1
                   && d[9] == DigitoVerificador(d, 9, 10) && d[10] == DigitoVerificador(d, 10, 11);
        }

        /// <summary>
        /// True for a CNPJ with valid check digits (14 digits once the mask is removed).
        /// </summary>
        public static bool IsCnpj(this string documento)
        {
            var d = Digitos(documento);
            return d.Length == 14 && d.Distinct().Count() > 1
                   && d[12] == DigitoCnpj(d, 12) && d[13] == DigitoCnpj(d, 13);
        }

        private static int[] Digitos(string documento)
            => (documento ?? string.Empty).Where(char.IsDigit).Select(c => c - '0').ToArray();

        private static int DigitoVerificador(int[] d, int quantidade, int pesoInicial)
        {
            var soma = 0;
            for (var i = 0; i < quantidade; i++)
                soma += d[i] * (pesoInicial - i);
            var resto = soma % 11;
            return resto < 2 ? 0 : 11 - resto;
        }

        private static int DigitoCnpj(int[] d, int quantidade)
        {
            var soma = 0;
            for (var i = 0; i < quantidade; i++)
                soma += d[i] * (((quantidade - 1 - i) % 8) + 2);
            var resto = soma % 11;
            return resto < 2 ? 0 : 11 - resto;
        }
    }
}
