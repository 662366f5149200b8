namespace TelroZa.Domain.CapacidadesDePagameto
{
    /// <summary>
    /// Data holder for the cash-flow figures used in the payment-capacity check.
    /// </summary>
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
		public bool TemLimite { get; set; }
	}
}
