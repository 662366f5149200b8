/*
 * Carries one proposal's data as a flat set of settable properties, with no behaviour of its own.
 * The non-nullable int, bool and decimal members read as 0 or false when never set. The nullable
 * members, strings and arrays can instead be left null to mark a value as absent. Several members
 * are arrays, and nothing in the class ties their lengths to each other or to NumeroDeParcelas.
 */
namespace ParceiroRural.Domain.Automacoes
{
    /// <summary>
    /// Sealed and made only of auto-properties, so any rule about which fields belong together must
    /// be kept by the code that fills or reads it.
    /// </summary>
    public sealed class PropostaParaAutomacaoListViewModel
    {
        public string ContaDoProponente { get; set; }
        /// <summary>
        /// No initializer is given, so this array may be null as well as empty.
        /// </summary>
        public string[] ContasDoAvalistas { get; set; }
        public string CategoriaDoProduto { get; set; }
        public string CodigoDoProduto { get; set; }
        /// <summary>
        /// Nullable, so a count that was never set stays null instead of reading as 0.
        /// </summary>
        public int? NumeroDeParcelas { get; set; }
        public string[] ImoveisBeneficiados { get; set; }
        public string CodigoDaCultura { get; set; }
        public bool Irrigada { get; set; }
        public string BemPassivelDeSeguro { get; set; }
        public bool TemSeguroProagro { get; set; }
        public System.DateTime? DataDaApolice { get; set; }
        public string NumeroDaApolice { get; set; }
        public string Seguradora { get; set; }
        public string Seguro { get; set; }
        public bool? FoiSeguradoNoBelterel { get; set; }
        public decimal? ValorDoSeguro { get; set; }
        public string Empreendimento { get; set; }
        public decimal[] AreasFinanciadas { get; set; }
        public int TipoDeAgropecuaria { get; set; }
        public int TipoDeIntegracao { get; set; }
        public int GraoSemente { get; set; }
        public int TipoDeIrrigacao { get; set; }
        public int TipoDeCultivo { get; set; }
        public int CicloDaProducaoFaseDaCriacao { get; set; }
        public int TipoDeClima { get; set; }
        public bool OrcamentoPadrao { get; set; }
        public decimal? ProdutividadeEsperada { get; set; }
        public string ContaCorrenteAstec { get; set; }
        public decimal PorcentagemAstec { get; set; }
        public decimal ValorOrcado { get; set; }
        public decimal ValorDoRecursoProprio { get; set; }
        public decimal? ValorPorTonelada { get; set; }
        public System.DateTime? DataInicialDoPlantio { get; set; }
        public System.DateTime? DataFinalDoPlantio { get; set; }
        public System.DateTime? DataInicialDaColheita { get; set; }
        public System.DateTime? DataFinalDaColheita { get; set; }
        public string ObjetoDoFinanciamento { get; set; }
        public string Garantia { get; set; }
        public decimal? ValorDaGarantia { get; set; }
        /// <summary>
        /// The element type is int?, so single entries may be null even when the array itself is
        /// set; PorcentagensDeReforcoMinimoParaAGarantia works the same way.
        /// </summary>
        public int?[] GrausDaGarantia { get; set; }
        public string LocalizacaoDoBem { get; set; }
        public string DescricaoDetalhadaDoBem { get; set; }
        public int?[] PorcentagensDeReforcoMinimoParaAGarantia { get; set; }
        public int NumeroDaProposta { get; set; }
        public string NumeroDaSolicitacao { get; set; }
        /// <summary>
        /// Dates here are nullable per element, while ParcelasDeVencimento holds non-nullable
        /// dates, so a missing release date can be marked per entry but a maturity date cannot.
        /// </summary>
        public System.DateTime?[] ParcelasDaLiberacao { get; set; }
        public System.DateTime[] ParcelasDeVencimento { get; set; }
        public int? NumeroDoCroqui { get; set; }
        public bool PessoaPoliticamenteExposta { get; set; }
        public bool PreAprovado { get; set; }
        public string DescricaoDaCultura { get; set; }
        public string TipoDeRecurso { get; set; }
        public decimal[] ValorDasParcelasDeLiberacao { get; set; }
        public decimal? Rab { get; set; }
        public decimal? Rob { get; set; }
        public bool GarantiaReal { get; set; }
        public string SeguroTranquilidade { get; set; }
        public bool? TemProtec { get; set; }
        public bool? TemSeguroOuProagro { get; set; }
        public string TipoDeSolo { get; set; }
        public string TipoDeAdDoSolo { get; set; }
        public string TipoDeCultivar { get; set; }
        public string TipoDeManejo { get; set; }
    }
}
