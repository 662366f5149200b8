/*
 * Turns the SIAC data checks into guards that throw ExpectedException with a user-facing message,
 * so a caller can validate before changing a proposal's status.
 */
using DraleVel.Domain.Excecoes;
using DraleVel.Models;

namespace DraleVel.Domain.Digitacao
{
    public static class AnaliseCelulaDigitacaoValidacaoHelper
    {
        internal static void DeveEstarPreenchida(this IAnaliseCelulaDigitacao analiseCelulaDigitacao)
        {
            // Passes only when both the number and the due date are set; either one alone still
            // throws.
            if (!analiseCelulaDigitacao.EstaPreenchida())
            {
                throw new ExpectedException("As informações do SIAC não foram preenchidas!");
            }
        }

        internal static void DeveTerDataDeAprovacao(this IAnaliseCelulaDigitacao analiseCelulaDigitacao)
        {
            if (!analiseCelulaDigitacao.TemDataDeAprovacaoDoCredito())
            {
                throw new ExpectedException("A data de aprovação no SIAC não foi preenchida!");
            }
        }
    }
}
