/*
 * Holds, as plain mutable records with no logic, the data of one proposal under analysis. It
 * carries scalar fields for loan terms, dates, insurance, values and observations, references to
 * other view models for related parts, and arrays of nested records for attachments, guarantors,
 * installments, signers and return reasons. Mortgages sit in nested Hipoteca records, each owning
 * its GrauDaHipoteca and Interveniente arrays. Nothing here validates or computes values, so
 * totals such as ValorFinanciado or ReceitaBrutaEsperada hold exactly what the caller sets.
 * Because these are records, equality compares every property, and arrays are compared by
 * reference.
 */
namespace ParceiroRural.Domain.ViewModels.AnalisesDaSureg;

using System;
using System.Collections;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.ViewModels.Propostas;

/// <summary>
/// Record equality and GetHashCode cover all the properties below. Every setter is public, so
/// changing a property after an instance is used as a dictionary key or set member changes its
/// hash. A with expression copies shallowly, so the copy shares the same arrays and nested objects.
/// </summary>
public sealed record PropostaEmAnaliseDaSuregViewModel
{
    public int Id { get; set; }
    public string NomeDoCriador { get; set; }
    public decimal Valor { get; set; }
    public bool EstaEmCheckout { get; set; }
    public string Risco { get; set; }
    public bool TemOcorrenciaSerasa { get; set; }
    public string JustificativaSerasa { get; set; }
    public bool UtilizouInsumosMelririo { get; set; }
    public string Parecer { get; set; }
    public string ObservacaoDaAnaliseTecnica { get; set; }
    public string ObservacaoDaAnaliseCoordenador { get; set; }
    public bool FluxoNovo { get; set; }
    public AssociadoDaPropostaEmAnaliseDaSuregViewModel Associado { get; set; }
    public TipoDeEmprestimoDaPropostaEditadaViewModel TipoDeEmprestimo { get; set; }
    public decimal Juros { get; set; }
    public int Periodo { get; set; }
    /// <summary>
    /// Nullable ids and dates let an unset value (null) differ from 0 or DateTime.MinValue, so
    /// readers must check HasValue before using Value.
    /// </summary>
    public int? IdIndexadorDeJuros { get; set; }
    public int? IdFinalidade { get; set; }
    public DateTime? DataInicialDeColheita { get; set; }
    public DateTime? DataInicialDePlantio { get; set; }
    public DateTime? DataFinalDeColheita { get; set; }
    public DateTime? DataFinalDePlantio { get; set; }
    public int? IdTipoDeSolo { get; set; }
    public int? IdTipoDeAdDoSolo { get; set; }
    public int? IdTipoDeCultivar { get; set; }
    public int? IdTipoDeManejo { get; set; }
    public int? QuantidadeUnidadeMedida { get; set; }
    public bool PossuiAnaliseTecnica { get; set; }
    public string ContaCorrenteParaAstec { get; set; }
    public int? NumeroDeParcelasDaOperacao { get; set; }
    public TipoDeSubculturaViewModel TipoDeSubcultura { get; set; }
    public TipoDeCulturaViewModel TipoDeCultura { get; set; }
    public TecnicoAgronomoDaPropostaEditadaViewModel TecnicoAgronomo { get; set; }
    public PreAprovadoDaPropostaEditadaViewModel PreAprovado { get; set; }
    public CedulaDoProdutorRuralDaPropostaEditadaViewModel CedulaDoProdutorRural { get; set; }
    public CapacidadeDePagamentoDaPropostaEditadaViewModel CapacidadeDePagamento { get; set; }
    /// <summary>
    /// This is a non-generic IEnumerable: elements come back as object, so readers must cast each
    /// item, and no element type is enforced on assignment.
    /// </summary>
    public IEnumerable Historicos { get; set; }
    /// <summary>
    /// Starts as an empty array, so iterating a fresh instance yields nothing instead of throwing;
    /// it can still be set to null explicitly.
    /// </summary>
    public Hipoteca[] Hipotecas { get; set; } = [];
    public string Safra { get; set; }
    public int? IdRegimeDeCriacao { get; set; }
    public string JustificativaPorUltrapassarQuantidadeDeAnimaisPorHectare { get; set; }
    public int? Prazo { get; set; }
    public int? Carencia { get; set; }
    public bool RecomendacaoDeInsumoOcultado { get; set; }
    public PassivelDeRenovacaoSimplificada PassivelDeRenovacaoSimplificada { get; set; }
    public decimal? ReceitaAnualBruta { get; set; }
    public decimal? ReceitaOperacionalBruta { get; set; }
    public bool RenovacaoSimplificada { get; set; }
    public bool OrcamentoPadrao { get; set; }
    public bool Aquisicao { get; set; }
    public string ObjetoFinanciado { get; set; }
    public int? IdEmpreendimento { get; set; }
    public bool QuantidadeUnidadeMedidaOcultado { get; set; }
    public bool SistemaDeProducaoOcultado { get; set; }
    public bool CulturaIrrigada { get; set; }
    public decimal? ProdutividadeEsperada { get; set; }
    public decimal? ValorPorTonelada { get; set; }
    public int? AnoInicialDeProducao { get; set; }
    public int? AnoFinalDeProducao { get; set; }
    public bool ProdutividadeEsperadaOcultado { get; set; }
    public decimal? PrecoEsperadoDeVenda { get; set; }
    public decimal? ReceitaBrutaEsperada { get; set; }
    public PassivelDeSeguro BemPassivelDeSeguro { get; set; }
    public string BemFinanciado { get; set; }
    public bool Subvencao { get; set; }
    public bool TemSeguroProagro { get; set; }
    public DateTime? DataDaApolice { get; set; }
    public string NumeroDaApolice { get; set; }
    public int? IdTipoDeSeguro { get; set; }
    public string QualSeguradora { get; set; }
    public bool FoiSeguradoNoBelterel { get; set; }
    public decimal? ValorDoSeguro { get; set; }
    public decimal ValorOrcado { get; set; }
    public decimal ValorDoRecursoProprio { get; set; }
    public decimal? PorcentagemDaAstec { get; set; }
    public decimal ValorDaAstec { get; set; }
    public decimal ValorFinanciado { get; set; }
    public bool AstecSeraFinanciado { get; set; }
    public decimal? ValorDaColheita { get; set; }
    public DateTime? DataDoPlanejamentoTecnico { get; set; }
    public Periodicidade? PeriodicidadeDasParcelas { get; set; }
    public DateTime? PrimeiraParcelaDeVencimento { get; set; }
    public string GarantiasOferecidas { get; set; }
    public string DescricaoDoPenhor { get; set; }
    public int? CodigoDoCroqui { get; set; }
    public int? IdTipoDeInstrumentoDeCredito { get; set; }
    public string ObservacaoParaContratacao { get; set; }
    public string ObservacaoParaAtualizacaoDoCadastro { get; set; }
    public string Observacao { get; set; }
    public string ObservacaoParaOTecnico { get; set; }
    public string ParecerParaSobreposicaoDeArea { get; set; }
    public string NumeroDoProjeto { get; set; }
    /// <summary>
    /// Unlike Hipotecas, this array and the arrays from Anexos to MotivosDeDevolucao have no
    /// initializer and stay null until assigned.
    /// </summary>
    public int[] IdsSistemasDeProducao { get; set; }
    public DateTime? DataDeAtualizacaoDoCadastro { get; set; }
    public AnexoDaPropostaEmAnaliseDaSuregViewModel[] Anexos { get; set; }
    public AvalistaDaPropostaEditadaViewModel[] Avalistas { get; set; }
    public ParcelaDeVencimentoViewModel[] Parcelas { get; set; }
    public AssinanteViewModel[] Assinantes { get; set; }
    public MotivoDeDevolucaoViewModel[] MotivosDeDevolucao { get; set; }

    /// <summary>
    /// Two Hipoteca records with equal scalars but distinct Graus arrays holding the same items
    /// compare unequal, because array properties take part in record equality by reference.
    /// </summary>
    public sealed record Hipoteca
    {
        public int Id { get; set; }
        public int IdMatricula { get; set; }
        public decimal AvaliacaoDoImovel { get; set; }
        public decimal Cobertura { get; set; }
        /// <summary>
        /// Numero and Oficio have internal setters: only code in this assembly can assign them,
        /// including through object initializers.
        /// </summary>
        public string Numero { get; internal set; }
        public string Oficio { get; internal set; }
        public bool NecessitaHabitaSe { get; set; }
        public bool PossuiHabitaSe { get; set; }
        public bool Residencial { get; set; }
        public bool ResidenciaDoTomadorDeCredito { get; set; }
        public bool UtilizaMaisDeVintePorcentoDeFinsNaoResidenciais { get; set; }
        public decimal RendaAnualGeradaPeloImovel { get; set; }
        public bool DispoeDeOutrasRendas { get; set; }
        public bool TodosGrausDePrecedentesSaoEmFavorDaCooperativa { get; set; }
        public int? CodigoDoCroqui { get; set; }
        /// <summary>
        /// Graus and Intervenientes start as empty arrays, like Hipotecas on the outer record.
        /// </summary>
        public GrauDaHipoteca[] Graus { get; set; } = [];
        public Interveniente[] Intervenientes { get; set; } = [];
    }

    public sealed record GrauDaHipoteca
    {
        public int Id { get; set; }
        public int Grau { get; set; }
        public string Titulo { get; set; }
        public decimal Valor { get; set; }
        /// <summary>
        /// Vencimento is nullable, so a degree may carry no due date; Liquidado is a separate flag
        /// and is not derived from the date.
        /// </summary>
        public DateTime? Vencimento { get; set; }
        public bool Liquidado { get; set; }
    }

    public sealed record Interveniente
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }
}
