/*
 * Holds the inputs and stored result of one payment-capacity analysis for a proposal, keyed by
 * IdProposta with an optional IdAnaliseSureg and history ids. The verifiers read its income and
 * debt figures. FaturamentoMedioMensal is multiplied by 12 to get yearly income. BacenTotal minus
 * BacenAcimaDe360Dias gives the debt due within a year. A non-blank
 * JustificativaAvalistaSemPortePatrimonial suppresses the patrimony errors.
 */
using System;
using System.Collections.Generic;
using ParceiroRural.Domain.CapacidadesDePagamento.Enums;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.CapacidadesDePagamento
{
    public class CapacidadeDePagamento
    {
        public virtual Proposta Proposta { get; set; }
        /// <summary>
        /// Both collections start as empty HashSets, so a new instance can be added to without a
        /// null check; duplicates are dropped according to the element type's equality.
        /// </summary>
        public virtual ICollection<Movimentacao> Movimentacoes { get; set; } = new HashSet<Movimentacao>();
        public virtual ICollection<HistoricoDaCapacidadeDePagamento> HistoricosDaCapacidadeDePagamento { get; set; } = new HashSet<HistoricoDaCapacidadeDePagamento>();
        public int IdProposta { get; set; }
        public int? IdAnaliseSureg { get; set; }
        public int? IdHistoricoProposta { get; set; }
        public int? IdHistoricoAnaliseSureg { get; set; }
        public decimal FaturamentoMedioMensal { get; set; }
        public decimal BacenTotal { get; set; }
        public decimal BacenAcimaDe360Dias { get; set; }
        public decimal ValorADesconsiderarDoBacen { get; set; }
        public decimal ValorDaCprExternaAte360Dias { get; set; }
        public decimal ValorDaCprExternaAcimaDe360Dias { get; set; }
        public string MotivoDoValorADesconsiderarDoBacen { get; set; }
        public decimal ReceitaTotalAgropecuaria { get; set; }
        public decimal CustoDeProducao { get; set; }
        public decimal ManutencaoFamiliar { get; set; }
        public decimal Arrendamento { get; set; }
        public decimal PatrimonioDoProponente { get; set; }
        public bool ConsiderarEncargos { get; set; }
        public decimal PorcentagemDeEncargos { get; set; }
        public bool Possui { get; set; }
        public DateTime? DataDeAnaliseNaSureg { get; set; }
        public BacenDesconsideradoFoiAprovado BacenDesconsideradoFoiAprovado { get; set; }
        public string JustificativaAvalistaSemPortePatrimonial { get; set; }
        public decimal BacenCusteio { get; set; }
        /// <summary>
        /// Versao, VersaoDaProposta and VersaoDaSureg are stored independently, and nothing here
        /// keeps them in step.
        /// </summary>
        public int Versao { get; set; }
        public int VersaoDaProposta { get; set; }
        public int VersaoDaSureg { get; set; }
        public string Html { get; set; }
        public decimal ValorADesconsiderarDoLimiteDeCusteio { get; set; }
        public decimal ValorAFinanciar { get; set; }
        public string PropostasIncluidasNoCalculo { get; set; }
        public bool BacenPreenchidoAutomaticamente { get; set; }
    }
}
