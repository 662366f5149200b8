/*
 * Sealed record of settable properties with no logic. Being a record, it compares by value, but
 * IdsMotivos and Respostas are arrays, so they compare by reference.
 */
using System;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesSureg.Enums;

namespace ParceiroRural.Domain.ViewModels.AnalisesDaSureg;

public sealed record AnexoDaPropostaEmAnaliseDaSuregViewModel
{
    public int Id { get; set; }
    public bool? VencimentoCorroborado { get; set; }
    public DateTime? DataVencimento { get; set; }
    public StatusDoAnexo Status { get; set; }
    public string? Motivo { get; set; }
    public int? IdTipoDePendencia { get; set; }
    /// <summary>
    /// Holds null until assigned despite its non-nullable type, so whoever builds the record must
    /// set it. Respostas, by contrast, is declared nullable.
    /// </summary>
    public int[] IdsMotivos { get; set; } = null!;
    public RespostaViewModel[]? Respostas { get; set; }
}
