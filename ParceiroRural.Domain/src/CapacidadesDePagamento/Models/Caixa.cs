/*
 * One cash table of the payment-capacity calculation; the verifiers read one instance for custeio
 * and one for investment.
 */
namespace ParceiroRural.Domain.CapacidadesDePagamento.Models
{
    public sealed class Caixa
    {
        public decimal RendaBrutaAgropecuaria { get; set; }
        public decimal CustoDeProducao { get; set; }
        public decimal Custeio { get; set; }
        public decimal DividaScrExcetoCusteio { get; set; }
        public decimal ReceitaLiquidaAnual { get; set; }
        public decimal Despesas { get; set; }
        public decimal SobrasNoPeriodo { get; set; }
        public decimal LimiteFinanciavel { get; set; }
        public decimal PropostasTomadas { get; set; }
        /// <summary>
        /// One verifier checks this flag, while the other tests LimiteFinanciavel &lt; 0 instead.
        /// </summary>
        public bool TemLimite { get; set; }
    }
}
