/*
 * Pre-approval result for a proposal: whether it was approved and the amounts still available in
 * the limiter and for custeio or investment.
 */
namespace ParceiroRural.Domain.Propostas
{
    public sealed class PreAprovado
    {
        public int IdProposta { get; set; }
        public bool Aprovado { get; set; }
        public decimal ValorDisponivelNoLimitador { get; set; }
        public decimal ValorDisponivelParaOCusteioOuInvestimento { get; set; }
        public Proposta Proposta { get; set; }
    }
}
