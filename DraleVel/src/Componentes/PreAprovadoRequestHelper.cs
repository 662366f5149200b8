/*
 * Builds a PreAprovado from the form only when the user selected the pre-approved option;
 * otherwise returns null, which CapacidadeDePagamento treats like a non-approved one.
 */
using System;
using System.Web;
using TelroZa.Context;
using PrivatraUtil3;

namespace DraleVel.Componentes
{
    public static class PreAprovadoRequestHelper
    {
        public static PreAprovado PreAprovado(this HttpRequestBase request, decimal valorDaProposta)
        {
            var selecionouPreAprovado = request.Form["SelecionouPreAprovado"].ToBoolean(false);

            if (!selecionouPreAprovado)
            {
                return null;
            }

            var valorDisponivelNoLimitador = request.Form["ValorDisponivelNoLimitador"].ToDecimal(0m);
            var valorDisponivelParaCusteioOuInvestimento = request.Form["ValorDisponivelParaCusteioOuInvestimento"].ToDecimal(0m);
            // Takes the smaller of the two amounts, so both must cover the proposal: e.g. 50,000
            // in the limiter and 80,000 for custeio or investimento against a 60,000 proposal
            // gives 50,000 < 60,000, not approved.
            var maiorValorDisponivel = Math.Min(valorDisponivelParaCusteioOuInvestimento, valorDisponivelNoLimitador);
            var aprovado = maiorValorDisponivel >= valorDaProposta;

            return new PreAprovado
            {
                ValorDisponivelNoLimitador = valorDisponivelNoLimitador,
                ValorDisponivelParaOCusteioOuInvestimento = valorDisponivelParaCusteioOuInvestimento,
                Aprovado = aprovado
            };
        }
    }
}
