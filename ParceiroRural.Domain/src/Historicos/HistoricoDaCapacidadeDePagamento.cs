/*
 * A versioned snapshot of a payment-capacity calculation: rates, period, Bacen figures, income,
 * costs, assets, charges and rendered Html. It is optionally tied to a proposal, a Sureg analysis
 * and their history snapshots.
 */
namespace ParceiroRural.Domain.Historicos
{
    public class HistoricoDaCapacidadeDePagamento
    {
        public int Id { get; set; }
        public int IdCapacidadeDePagamento { get; set; }
        public int? IdProposta { get; set; }
        public int? IdAnaliseSureg { get; set; }
        /// <summary>
        /// Set by the overdue-adjustment cron on the highest-Versao entry of a proposal, to point
        /// it at the HistoricoDaProposta created for that return.
        /// </summary>
        public int? IdHistoricoProposta { get; set; }
        public int? IdHistoricoAnaliseSureg { get; set; }
        public decimal TaxaDeJurosMensal { get; set; }
        public int Periodo { get; set; }
        public decimal FaturamentoMedioMensal { get; set; }
        public decimal BacenTotal { get; set; }
        public decimal BacenAcimaDe360Dias { get; set; }
        public decimal ValorADesconsiderarDoBacen { get; set; }
        public string MotivoDoValorADesconsiderarDoBacen { get; set; }
        public decimal ReceitaTotalAgropecuaria { get; set; }
        public decimal CustoDeProducao { get; set; }
        public decimal ManutencaoFamiliar { get; set; }
        public decimal Arrendamento { get; set; }
        public decimal PatrimonioDoAvalista { get; set; }
        public decimal PatrimonioDoProponente { get; set; }
        public bool ConsiderarEncargos { get; set; }
        public decimal PorcentagemDeEncargos { get; set; }
        public decimal BacenCusteio { get; set; }
        /// <summary>
        /// Three counters: this snapshot's own Versao, plus the proposal version and the Sureg
        /// version it was taken against.
        /// </summary>
        public int Versao { get; set; }
        public int VersaoDaProposta { get; set; }
        public int VersaoDaSureg { get; set; }
        public string Html { get; set; }

        public virtual Propostas.Proposta Proposta { get; set; }
        public virtual AnalisesSureg.AnaliseSureg AnaliseSureg { get; set; }
        public virtual AnalisesSureg.HistoricoAnaliseSureg HistoricoAnaliseSureg { get; set; }
    }
}
