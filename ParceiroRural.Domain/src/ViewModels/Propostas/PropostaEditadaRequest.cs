/*
 * Carries the editable fields of a proposal as one flat, mutable record: numeric terms, optional
 * identifiers and dates, nested view models and boolean flags. Because it is a record, two
 * instances compare equal when every property compares equal. The array and collection properties
 * compare by reference, though, so two copies holding separate but identical arrays are unequal.
 */
using System;
using System.Collections;

namespace ParceiroRural.Domain.ViewModels.Propostas;

/// <summary>
/// Sealed, so the compiler-generated equality, hash code and ToString cover exactly these
/// properties. Every setter is public, so any holder can change a value after construction, and
/// that also changes the hash code.
/// </summary>
public sealed record PropostaEditadaRequest
{
    public int Id { get; set; }

    public ParceiroRural.Domain.Propostas.Enums.SeguroTranquilidadeFinanceira? SeguroTranquilidadeFinanceira { get; set; }

    public decimal Valor { get; set; }

    public decimal QuantidadeUnidadeMedida { get; set; }

    public bool PularFaseDoTecnico { get; set; }

    /// <summary>
    /// Nullable, unlike Valor and Juros, so an unset percentage stays distinct from zero.
    /// </summary>
    public decimal? PorcentagemDaAstec { get; set; }

    public decimal Juros { get; set; }

    public int Periodo { get; set; }

    public int? NumeroDeParcelasDaOperacao { get; set; }
    
    public bool? TemProtec { get; set; }

    public bool? TemSeguroOuProagro { get; set; }

    public bool VerificouPreAprovado { get; set; }

    public string? Parecer { get; set; }

    public bool TemOcorrenciaSerasa { get; set; }

    public string? JustificativaSerasa { get; set; }

    public int? IdTipoDeSolo { get; set; }

    public int? IdTipoDeAdDoSolo { get; set; }

    public int? IdTipoDeCultivar { get; set; }

    public int? IdTipoDeManejo { get; set; }

    public DateTime? DataInicialDeColheita { get; set; }

    public DateTime? DataInicialDePlantio { get; set; }

    public DateTime? DataFinalDeColheita { get; set; }

    public DateTime? DataFinalDePlantio { get; set; }

    public DateTime? DataDeAtualizacaoDoCadastro { get; set; }

    public AssociadoDaPropostaEditadaViewModel? Associado { get; set; }

    public TipoDeEmprestimoDaPropostaEditadaViewModel? TipoDeEmprestimo { get; set; }
    
    public TipoDeSubculturaViewModel? TipoDeSubcultura { get; set; }

    public TipoDeCulturaViewModel? TipoDeCultura { get; set; }

    public TecnicoAgronomoDaPropostaEditadaViewModel? TecnicoAgronomo { get; set; }

    public CapacidadeDePagamentoDaPropostaEditadaViewModel? CapacidadeDePagamento { get; set; }

    public PreAprovadoDaPropostaEditadaViewModel? PreAprovado { get; set; }

    public CedulaDoProdutorRuralDaPropostaEditadaViewModel? CedulaDoProdutorRural { get; set; }

    /// <summary>
    /// Typed as non-generic IEnumerable, so consumers receive untyped object items and must cast
    /// them.
    /// </summary>
    public IEnumerable? Historicos { get; set; }

    public AvalistaDaPropostaEditadaViewModel[]? Avalistas { get; set; }

    public int? IdRenovacaoSimplificada { get; set; }

    public int? IdRevenda { get; set; }

    public int? IdPrePropostaDoLojista { get; set; }

    public bool EhNova { get; set; }

    public bool TemPreAprovado { get; set; }

    public bool EstaEmAnaliseSureg { get; set; }

    public bool PassouPorAnalise { get; set; }

    public bool PossuiAnaliseTecnica { get; set; }

    public bool PodeImprimir { get; set; }

    public bool PodeExcluir { get; set; }

    public bool PodeCancelar { get; set; }

    public bool PodeEncaminharParaAnaliseTecnica { get; set; }

    public bool PodeEncaminharParaSureg { get; set; }

    /// <summary>
    /// Has no initializer, so it holds null until assigned. Its elements are untyped objects.
    /// </summary>
    public object[] IdsAnexosNecessarios { get; set; }

    public bool FluxoNovo { get; set; }
}
