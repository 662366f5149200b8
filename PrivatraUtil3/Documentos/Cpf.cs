using System.Linq;

namespace PrivatraUtil3.Documentos
{
    /// <summary>
    /// Brazilian individual taxpayer number (CPF): 11 digits, the last two check digits (mod 11).
    /// </summary>
    public static class Cpf
    {
        /// <summary>
        /// True for a CPF whose check digits match, with or without its mask ("529.982.247-25" or
        /// "52998224725"); a number of one repeated digit is not valid.
        /// </summary>
        public static bool Validar(string documento)
        {
            var digitos = new string((documento ?? "").Where(char.IsDigit).ToArray());
            if (digitos.Length != 11 || digitos.Distinct().Count() == 1) return false;
            return digitos[9] - '0' == DigitoVerificador(digitos, 9) && digitos[10] - '0' == DigitoVerificador(digitos, 10);
        }

        private static int DigitoVerificador(string digitos, int quantidade)
        {
            var soma = 0;
            for (var i = 0; i < quantidade; i++) soma += (digitos[i] - '0') * (quantidade + 1 - i);
            var resto = soma % 11;
            return resto < 2 ? 0 : 11 - resto;
        }
    }
}
