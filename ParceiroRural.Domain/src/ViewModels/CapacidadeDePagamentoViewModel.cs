/*
 * Carries the inputs and results of a payment capacity analysis for one proposal: income, costs,
 * Bacen debt figures, external CPR amounts, assets, charges, versions, rendered HTML, cash
 * movements and guarantors. Movimentacoes and Avalistas start as empty arrays, so a new instance
 * can be enumerated without null checks. Each MovimentacaoViewModel row points back to its
 * analysis through IdCapacidadeDePagamento and carries a Receita flag.
 */
using ParceiroRural.Domain.CapacidadesDePagamento.Enums;
using ParceiroRural.Domain.Propostas.Enums;
using System;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class CapacidadeDePagamentoViewModel
    {
        public int IdProposta { get; set; }
        /// <summary>
        /// These links are nullable. IdProposta is not, so every analysis carries a proposal id,
        /// which is 0 when unset.
        /// </summary>
        public int? IdAnaliseSureg { get; set; }
        public int? IdHistoricoProposta { get; set; }
        public int? IdHistoricoAnaliseSureg { get; set; }
        public int? IdTipoDeEmprestimo { get; set; }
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
        /// <summary>
        /// ConsiderarEncargos is a flag that sits beside PorcentagemDeEncargos; no calculation in
        /// this class ties the two together.
        /// </summary>
        public bool ConsiderarEncargos { get; set; }
        public decimal PorcentagemDeEncargos { get; set; }
        public bool Possui { get; set; }
        public DateTime? DataDeAnaliseNaSureg { get; set; }
        public BacenDesconsideradoFoiAprovado BacenDesconsideradoFoiAprovado { get; set; }
        public string JustificativaAvalistaSemPortePatrimonial { get; set; }
        public decimal BacenCusteio { get; set; }
        /// <summary>
        /// Three separate version numbers are kept: one for this analysis, one for the proposal and
        /// one for the Sureg analysis.
        /// </summary>
        public int Versao { get; set; }
        public int VersaoDaProposta { get; set; }
        public int VersaoDaSureg { get; set; }
        public string Html { get; set; }
        public decimal ValorADesconsiderarDoLimiteDeCusteio { get; set; }
        public decimal ValorAFinanciar { get; set; }
        /// <summary>
        /// This is a single string, not a list, so the format used for several proposals is decided
        /// by the code that fills it.
        /// </summary>
        public string PropostasIncluidasNoCalculo { get; set; }
        public int Periodo { get; set; }
        public decimal Juros { get; set; }
        public MovimentacaoViewModel[] Movimentacoes { get; set; } = Array.Empty<MovimentacaoViewModel>();
        public AvalistaViewModel[] Avalistas { get; set; } = Array.Empty<AvalistaViewModel>();
        public StatusDaProposta StatusDaProposta { get; set; }
    }

    public class MovimentacaoViewModel
    {
        public int Id { get; set; }
        public int IdCapacidadeDePagamento { get; set; }
        public string Descricao { get; set; }
        public decimal Valor { get; set; }
        public bool Receita { get; set; }
    }
}
