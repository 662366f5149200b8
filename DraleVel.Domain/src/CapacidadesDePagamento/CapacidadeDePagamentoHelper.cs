using DraleVel.CapacidadesDePagamento;

namespace DraleVel.Domain.CapacidadesDePagamento
{
    public static class CapacidadeDePagamentoHelper
    {
        private static bool ValorDeveSerDesconsiderado(this ICapacidadeDePagamento capacidadeDePagamento)
        {
            // O valor do BACEN será desconsiderado caso ele não veio do Analise Bacen (capacidade sem data da análise)
            // E Caso tenha vindo do Análise Bacen, deve checar a escolha do usuário.
            //      Caso ele tenha marcado a opção de desconsiderar, bacen foi aprovado = 2
            return !capacidadeDePagamento.DataDeAnaliseNaSureg.HasValue || capacidadeDePagamento.BacenDesconsideradoFoiAprovado == 2;
        }

        public static decimal ValorADesconsiderarDoBacen(this ICapacidadeDePagamento capacidadeDePagamento)
        {
            // Gives 0 when the amount is kept. Example: the review has a date and the flag is 1,
            // so the result is 0. With the flag at 2, or with no date, it gives the stored amount.
            return !capacidadeDePagamento.ValorDeveSerDesconsiderado() ? 0 : capacidadeDePagamento.ValorADesconsiderarDoBacen;
        }
    }
}
