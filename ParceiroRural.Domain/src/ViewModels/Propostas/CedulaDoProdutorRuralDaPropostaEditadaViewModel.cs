/*
 * Turns a CedulaDoProdutorRural into a record of settable, mostly nullable fields for an edited
 * proposal. Converter is the only logic here. It copies the source field by field, and a null
 * source gives a null result instead of an exception. The record can then be edited and compared
 * by value. AtualizarFinalidadeDoFinanciamento has no counterpart on the source and is managed
 * separately from the copied data.
 */
using ParceiroRural.Domain.CedulasDeProdutorRural;

namespace ParceiroRural.Domain.ViewModels.Propostas
{
    /// <summary>
    /// Because this is a sealed record, equality compares every property, so two conversions of the
    /// same unchanged source compare equal.
    /// </summary>
    public sealed record CedulaDoProdutorRuralDaPropostaEditadaViewModel
    {
        /// <summary>
        /// Numeric and enum fields are nullable, so an unset value stays null here rather than
        /// reading as zero or a default enum member.
        /// </summary>
        public int? IdTipoDeCultura { get; set; }
        public int? AnosExercicioParaJuridica { get; set; }
        public decimal? AreaTotal { get; set; }
        public FaseDeProducaoDaCedulaDoProdutorRural? FaseDeProducao { get; set; }
        public int? Periodos { get; set; }
        public decimal? PrecoUnitarioDaComercializacao { get; set; }
        public decimal? PrecoUnitarioEsperado { get; set; }
        public decimal? PrecoUnitarioParaJuridica { get; set; }
        public int? ProducaoTotal { get; set; }
        public int? ProdutividadeEsperadaPorAnimal { get; set; }
        public int? ProdutividadeEsperadaPorHectare { get; set; }
        public int? QuantidadeDeAnimais { get; set; }
        public int? QuantidadeDeProdutoDaCpr { get; set; }
        public int? QuantidadeDoTermoDeDepositoDaComercializacao { get; set; }
        public int? QuantidadeParaJuridica { get; set; }
        public int? QuantidadeTotalDeAnimais { get; set; }
        public RegimeDeCriacaoDaCedulaDoProdutorRural? RegimeDeCriacao { get; set; }
        public int? IdTipoDeAnimal { get; set; }
        public TipoDeOvoDaCedulaDoProdutorRural? TipoDeOvo { get; set; }
        public int? Safras { get; set; }
        /// <summary>
        /// Copied as is from the source, so it can be null or empty when the source has no purpose
        /// set.
        /// </summary>
        public string FinalidadeDoFinanciamento { get; set; }
        /// <summary>
        /// Starts as true on every instance, including those Converter builds, because Converter
        /// never assigns it; only a caller can set it to false.
        /// </summary>
        public bool AtualizarFinalidadeDoFinanciamento { get; set; } = true;

        /// <summary>
        /// Returns null when cpr is null, so callers must check the result. Otherwise it copies
        /// each other property by the same name; for example, AreaTotal 12.5 and Safras 2 on the
        /// source become AreaTotal 12.5 and Safras 2 here.
        /// </summary>
        public static CedulaDoProdutorRuralDaPropostaEditadaViewModel Converter(CedulaDoProdutorRural cpr) =>
            cpr == null
                ? null
                : new CedulaDoProdutorRuralDaPropostaEditadaViewModel
                {
                    IdTipoDeCultura = cpr.IdTipoDeCultura,
                    AnosExercicioParaJuridica = cpr.AnosExercicioParaJuridica,
                    AreaTotal = cpr.AreaTotal,
                    FaseDeProducao = cpr.FaseDeProducao,
                    Periodos = cpr.Periodos,
                    PrecoUnitarioDaComercializacao = cpr.PrecoUnitarioDaComercializacao,
                    PrecoUnitarioEsperado = cpr.PrecoUnitarioEsperado,
                    PrecoUnitarioParaJuridica = cpr.PrecoUnitarioParaJuridica,
                    ProducaoTotal = cpr.ProducaoTotal,
                    ProdutividadeEsperadaPorAnimal = cpr.ProdutividadeEsperadaPorAnimal,
                    ProdutividadeEsperadaPorHectare = cpr.ProdutividadeEsperadaPorHectare,
                    QuantidadeDeAnimais = cpr.QuantidadeDeAnimais,
                    QuantidadeDeProdutoDaCpr = cpr.QuantidadeDeProdutoDaCpr,
                    QuantidadeDoTermoDeDepositoDaComercializacao = cpr.QuantidadeDoTermoDeDepositoDaComercializacao,
                    QuantidadeParaJuridica = cpr.QuantidadeParaJuridica,
                    QuantidadeTotalDeAnimais = cpr.QuantidadeTotalDeAnimais,
                    RegimeDeCriacao = cpr.RegimeDeCriacao,
                    IdTipoDeAnimal = cpr.IdTipoDeAnimal,
                    TipoDeOvo = cpr.TipoDeOvo,
                    Safras = cpr.Safras,
                    FinalidadeDoFinanciamento = cpr.FinalidadeDoFinanciamento
                };
    }
}
