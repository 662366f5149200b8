/*
 * Flat data record with no logic or validation. It holds identity, contact, unit and region
 * fields, history counts, ids of other active proposals, and three nested view models that may be
 * absent.
 */
using System;

namespace ParceiroRural.Domain.ViewModels.AnalisesDaSureg;

public sealed record AssociadoDaPropostaEmAnaliseDaSuregViewModel
{
    public int Id { get; set; }
    /// <summary>
    /// Nome, ContaCorrente, Documento, NomeDaUnidade, NomeDaRegiao and IdsDeOutrasPropostasAtivas
    /// start as null despite their non-nullable types, so the code filling this record must set
    /// each one.
    /// </summary>
    public string Nome { get; set; } = null!;
    public string ContaCorrente { get; set; } = null!;
    public string Documento { get; set; } = null!;
    public string? Telefone { get; set; }
    public string NomeDaUnidade { get; set; } = null!;
    public string NomeDaRegiao { get; set; } = null!;
    public DateTime? Desde { get; set; }
    /// <summary>
    /// Non-nullable, so an unset value reads as 0. Unlike the nullable counts nearby, an unset
    /// value cannot be told apart from a real zero.
    /// </summary>
    public int TradicaoNosUltimosCincoAnos { get; set; }
    public decimal? CapitalSocial { get; set; }
    public int? Reciprocidades { get; set; }
    public int[] IdsDeOutrasPropostasAtivas { get; set; } = null!;
    public int IdUnidadeAtendimento { get; set; }
    /// <summary>
    /// DataDeNascimento and Idade are set independently, and nothing here derives one from the
    /// other, so they can disagree.
    /// </summary>
    public DateTime? DataDeNascimento { get; set; }
    public int? Idade { get; set; }
    public int? QuantidadeDeChequesDevolvidos { get; set; }
    public AssociadoSocioambientalElegivelViewModel? SocioambientalElegivel { get; set; }
    public AssociadoSocioambientalEmbargadoViewModel? SocioambientalEmbargado { get; set; }
    public ExcecaoViewModel? Excecao { get; set; }
}
