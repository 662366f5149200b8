using System.Linq;
using ParceiroRural.Domain.FontesDeRecurso;

namespace ParceiroRural.Domain.Helpers
{
    public static class RateioHelper
    {
        /// <summary>
        /// What is left of the pool: its value less the debits already made (DebitosDeRateio must
        /// be loaded). A pool of 1000 with debits of 200 and 100 has 700.
        /// </summary>
        public static decimal Saldo(this Rateio rateio) => rateio.Valor - rateio.DebitosDeRateio.Sum(q => q.Valor);
    }
}
