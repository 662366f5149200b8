using System;

namespace ParceiroRural.Domain.Helpers
{
    public static class CalculosHelper
    {
        // H. = P * [(1 + i)n * i] / [(1 + i)n - 1]

        // onde:
        public static decimal CalcularJurosComposto(decimal valorFinanciado, int parcelas, decimal taxaMensal, out decimal valorDaParcela)
        {
            // H. = Valor da parcela.
            // P. = Valor do financiamento.
            // n = Quantidade de parcelas.
            // i = Taxa de Juros da parcela.

            var P = (double)valorFinanciado;
            var n = parcelas;
            var i = (double)(taxaMensal / 100);

            // Price-table instalment: H = P·i(1+i)^n / ((1+i)^n − 1), with i as a fraction, e.g.
            // taxaMensal 2 gives i = 0.02. A rate of zero makes this 0/0, which is NaN, and the
            // decimal cast then throws.
            var H = P * Math.Pow(1 + i, n) * i / (Math.Pow(1 + i, n) - 1);
            valorDaParcela = (decimal)Math.Round(H, 2);

            // The total is rounded from the unrounded instalment times n, so it can differ by
            // cents from valorDaParcela × n.
            return (decimal)Math.Round(H * n, 2);
        }

        public static decimal CalcularJurosComposto(decimal valorFinanciado, int parcelas, decimal taxaMensal)
        {
            return CalcularJurosComposto(valorFinanciado, parcelas, taxaMensal, out _);
        }
    }
}
