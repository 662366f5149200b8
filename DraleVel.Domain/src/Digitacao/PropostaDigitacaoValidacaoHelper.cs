/*
 * Guards that a proposal is in the grouped data-entry status, throwing ExpectedException
 * otherwise, and returns the same proposal so calls can chain.
 */
using DraleVel.Domain.Excecoes;
using DraleVel.Models;

namespace DraleVel.Domain.Digitacao
{
    public static class PropostaDigitacaoValidacaoHelper
    {
        internal static IProposta DeveEstarEmAnaliseCelulaDigitacao(this IProposta proposta)
        {
            if (!proposta.EstaEmAnaliseCelulaDigitacao())
            {
                throw new ExpectedException("Essa proposta não está em Análise pela Célula de Digitação!");
            }
            return proposta;
        }
    }
}
