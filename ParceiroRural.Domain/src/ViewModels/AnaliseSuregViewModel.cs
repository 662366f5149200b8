/*
 * Carries one version of a proposal's regional analysis. It covers insurance details, production
 * years and figures, revenue values, texts for the financed object, guarantees and benefited
 * properties, notes for the technician and for contracting, and hide flags. It also holds lists of
 * analysed attachments, due installments and production systems.
 */
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.ViewModels.AnalisesDaSureg;
using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class AnaliseSuregViewModel
    {
        public int IdProposta { get; set; }

        /// <summary>
        /// Together with IdProposta, this number tells one analysis of a proposal apart from
        /// another.
        /// </summary>
        public int Versao { get; set; }

        public int IdColaborador { get; set; }

        public int? IdTipoDeSeguro { get; set; }

        public int? IdTipoDeInstrumentoDeCredito { get; set; }

        public DateTime DataCriacao { get; set; }

        public DateTime? DataEnviadoCelulaDigitacao { get; set; }

        public PassivelDeSeguro BemPassivelDeSeguro { get; set; }

        public string BemFinanciado { get; set; }

        public DateTime? DataDeContratacaoDoSeguro { get; set; }

        public DateTime? DataEnviadoParaRegularizacaoDeAnexo { get; set; }

        public DateTime? DataDevolvidoDaRegularizacaoDeAnexo { get; set; }

        public string QualSeguradora { get; set; }

        /// <summary>
        /// The nullable bools here and below have three states, so null can be kept apart from an
        /// explicit false.
        /// </summary>
        public bool? FoiSeguradoNoBelterel { get; set; }

        public bool? TemSeguroProagro { get; set; }

        public bool? RenovacaoSimplificada { get; set; }

        public int? NumeroDeParcelasDaOperacao { get; set; }

        public bool? CulturaIrrigada { get; set; }

        public decimal? ValorPorTonelada { get; set; }

        /// <summary>
        /// The start and end years of production are both optional and independent, and this class
        /// does not compare them.
        /// </summary>
        public int? AnoInicialDeProducao { get; set; }

        public int? AnoFinalDeProducao { get; set; }

        public DateTime? DataDaApolice { get; set; }

        public string NumeroDaApolice { get; set; }

        public decimal? ValorDoSeguro { get; set; }

        public decimal? ProdutividadeEsperada { get; set; }

        public DateTime? DataDoPlanejamentoTecnico { get; set; }

        public decimal? PrecoEsperadoDeVenda { get; set; }

        public decimal? ReceitaBrutaEsperada { get; set; }

        public decimal? ReceitaAnualBruta { get; set; }

        public decimal? ReceitaOperacionalBruta { get; set; }

        public string ObjetoFinanciado { get; set; }

        public string GarantiasOferecidas { get; set; }

        public string ImoveisBeneficiados { get; set; }

        public bool? Aquisicao { get; set; }

        public bool? Subvencao { get; set; }

        public bool? AstecSeraFinanciado { get; set; }

        public bool? OrcamentoPadrao { get; set; }

        public string Observacao { get; set; }

        public string ObservacaoParaOTecnico { get; set; }

        public string ObservacaoParaContratacao { get; set; }

        /// <summary>
        /// Hide flags for the production system and expected productivity, both nullable like the
        /// other answers.
        /// </summary>
        public bool? SistemaDeProducaoOcultado { get; set; }

        public bool? ProdutividadeEsperadaOcultado { get; set; }

        public decimal? ValorDaColheita { get; set; }

        /// <summary>
        /// Unlike the other money values these are not nullable, so an unassigned value reads as 0,
        /// not as missing.
        /// </summary>
        public decimal ValorOrcado { get; set; }

        public decimal ValorDoRecursoProprio { get; set; }

        /// <summary>
        /// None of the three lists has an initializer, so each is null until a caller assigns it.
        /// </summary>
        public List<AnaliseSuregAnexoViewModel> AnalisesSuregAnexo { get; set; }

        public List<ParcelaDeVencimentoViewModel> ParcelasDeVencimento { get; set; }

        /// <summary>
        /// The element type is a request class from ViewModels.AnalisesDaSureg, not a view model.
        /// </summary>
        public List<SistemaDeProducaoSimpleRequest> SistemasDeProducao { get; set; }
    }
}
