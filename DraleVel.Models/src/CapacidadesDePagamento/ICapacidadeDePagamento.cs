/*
 * Read-only payment-capacity figures: the amounts left out of the Bacen figure and out of the
 * custeio limit, an optional Sureg analysis date, and an int approval flag.
 */
using System;

namespace DraleVel.CapacidadesDePagamento
{
    public interface ICapacidadeDePagamento
    {
        decimal ValorADesconsiderarDoBacen { get; }
        decimal ValorADesconsiderarDoLimiteDeCusteio { get; }
        DateTime? DataDeAnaliseNaSureg { get; }
        int BacenDesconsideradoFoiAprovado { get; }
    }
}
