/*
 * Answers whether a data-entry analysis has its SIAC data. Being filled needs both the cedula
 * number and the due date, while credit approval needs only the approval date.
 */
using DraleVel.Models;

namespace DraleVel.Domain.Digitacao
{
    public static class AnaliseCelulaDigitacaoHelper
    {
        public static bool EstaPreenchida(this IAnaliseCelulaDigitacao analiseCelulaDigitacao)
        {
            return analiseCelulaDigitacao.NumeroCedulaSiac != null && analiseCelulaDigitacao.VencimentoCedulaSiac.HasValue;
        }

        public static bool TemDataDeAprovacaoDoCredito(this IAnaliseCelulaDigitacao analiseCelulaDigitacao)
        {
            return analiseCelulaDigitacao.DataDaAprovacaoDeCredito.HasValue;
        }
    }
}
