/*
 * Turns a CapacidadeDePagamento domain object into a view record for an edited proposal, copying
 * each scalar field one to one and projecting its movements into
 * MovimentacaoDaPropostaEditadaViewModel items. The static Converter is the only member with
 * logic. It passes a null source through as null, builds the record in one object initializer, and
 * then replaces a Default approval state with NaoAnalisado. No state is shared between calls; each
 * call yields a new record.
 */
using ParceiroRural.Domain.CapacidadesDePagamento;
using ParceiroRural.Domain.CapacidadesDePagamento.Enums;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.ViewModels.Propostas
{
    /// <summary>
    /// Record equality compares properties by value, but Movimentacoes is an IEnumerable and is
    /// compared by reference, so two conversions of the same source are never equal; all properties
    /// are settable, so instances are mutable.
    /// </summary>
    public sealed record CapacidadeDePagamentoDaPropostaEditadaViewModel
    {
        public decimal ValorAFinanciar { get; set; }
        public string PropostasIncluidasNoCalculo { get; set; }
        public decimal BacenCusteio { get; set; }
        public decimal BacenTotal { get; set; }
        public decimal BacenAcimaDe360Dias { get; set; }
        public decimal ValorDaCprExternaAte360Dias { get; set; }
        public decimal ValorDaCprExternaAcimaDe360Dias { get; set; }
        public decimal ValorADesconsiderarDoBacen { get; set; }
        public decimal ValorADesconsiderarDoLimiteDeCusteio { get; set; }
        public string MotivoDoValorADesconsiderarDoBacen { get; set; }
        public BacenDesconsideradoFoiAprovado BacenDesconsideradoFoiAprovado { get; set; }
        public bool BacenPreenchidoAutomaticamente { get; set; }
        public decimal FaturamentoMedioMensal { get; set; }
        public decimal ReceitaTotalAgropecuaria { get; set; }
        public decimal PatrimonioDoProponente { get; set; }
        public string JustificativaAvalistaSemPortePatrimonial { get; set; }
        public decimal CustoDeProducao { get; set; }
        public decimal ManutencaoFamiliar { get; set; }
        public decimal Arrendamento { get; set; }
        public IEnumerable<MovimentacaoDaPropostaEditadaViewModel> Movimentacoes { get; set; }
        public bool ConsiderarEncargos { get; set; }
        public decimal PorcentagemDeEncargos { get; set; }

        /// <summary>
        /// A null source yields null instead of an exception, so callers must check the result;
        /// otherwise every property except BacenDesconsideradoFoiAprovado is copied unchanged.
        /// </summary>
        public static CapacidadeDePagamentoDaPropostaEditadaViewModel Converter(CapacidadeDePagamento capacidadeDePagamento)
        {
            if(capacidadeDePagamento == null)
            {
                return null;
            }

            // Movimentacoes is a deferred LINQ projection, not a materialized list: new item
            // objects are built on every enumeration and reflect the source collection as it is at
            // that moment, and a null source collection makes Select throw ArgumentNullException
            // during this initializer.
            var capacidadeDePagamentoConvertida = new CapacidadeDePagamentoDaPropostaEditadaViewModel
            {
                ValorAFinanciar = capacidadeDePagamento.ValorAFinanciar,
                PropostasIncluidasNoCalculo = capacidadeDePagamento.PropostasIncluidasNoCalculo,
                BacenCusteio = capacidadeDePagamento.BacenCusteio,
                BacenTotal = capacidadeDePagamento.BacenTotal,
                BacenAcimaDe360Dias = capacidadeDePagamento.BacenAcimaDe360Dias,
                ValorDaCprExternaAte360Dias = capacidadeDePagamento.ValorDaCprExternaAte360Dias,
                ValorDaCprExternaAcimaDe360Dias = capacidadeDePagamento.ValorDaCprExternaAcimaDe360Dias,
                ValorADesconsiderarDoBacen = capacidadeDePagamento.ValorADesconsiderarDoBacen,
                ValorADesconsiderarDoLimiteDeCusteio = capacidadeDePagamento.ValorADesconsiderarDoLimiteDeCusteio,
                MotivoDoValorADesconsiderarDoBacen = capacidadeDePagamento.MotivoDoValorADesconsiderarDoBacen,
                BacenDesconsideradoFoiAprovado = capacidadeDePagamento.BacenDesconsideradoFoiAprovado,
                BacenPreenchidoAutomaticamente = capacidadeDePagamento.BacenPreenchidoAutomaticamente,
                FaturamentoMedioMensal = capacidadeDePagamento.FaturamentoMedioMensal,
                ReceitaTotalAgropecuaria = capacidadeDePagamento.ReceitaTotalAgropecuaria,
                PatrimonioDoProponente = capacidadeDePagamento.PatrimonioDoProponente,
                JustificativaAvalistaSemPortePatrimonial = capacidadeDePagamento.JustificativaAvalistaSemPortePatrimonial,
                CustoDeProducao = capacidadeDePagamento.CustoDeProducao,
                ManutencaoFamiliar = capacidadeDePagamento.ManutencaoFamiliar,
                Arrendamento = capacidadeDePagamento.Arrendamento,
                Movimentacoes = capacidadeDePagamento.Movimentacoes.Select(m => new MovimentacaoDaPropostaEditadaViewModel
                {
                    Id = m.Id,
                    Descricao = m.Descricao,
                    Valor = m.Valor,
                    Receita = m.Receita
                }),
                ConsiderarEncargos = capacidadeDePagamento.ConsiderarEncargos,
                PorcentagemDeEncargos = capacidadeDePagamento.PorcentagemDeEncargos
            };

            // Runs after the initializer so it reads the copied value; for example, a source
            // holding Default comes out as NaoAnalisado, while any other value, NaoAnalisado
            // included, passes through untouched.
            if (capacidadeDePagamentoConvertida.BacenDesconsideradoFoiAprovado == BacenDesconsideradoFoiAprovado.Default)
            {
                capacidadeDePagamentoConvertida.BacenDesconsideradoFoiAprovado = BacenDesconsideradoFoiAprovado.NaoAnalisado;
            }

            return capacidadeDePagamentoConvertida;
        }
    }

    /// <summary>
    /// Plain mutable class, so unlike the enclosing record it uses reference equality; Converter
    /// creates one instance per source movement each time Movimentacoes is enumerated.
    /// </summary>
    public sealed class MovimentacaoDaPropostaEditadaViewModel
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
        public decimal Valor { get; set; }
        /// <summary>
        /// Valor is copied without any sign change based on Receita, so consumers decide how the
        /// flag affects the amount.
        /// </summary>
        public bool Receita { get; set; }
    }
}
