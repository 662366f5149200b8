/*
 * Holds the data sent for a Revenda: optional proposta, associado and unidade de atendimento ids,
 * a required vendedor id, text fields and attachments, with no logic of its own.
 */
using System;
using System.Collections.Generic;
namespace ParceiroRural.Domain.ViewModels.Revendas;

public sealed record RevendaRequest
{
    public int Id { get; set; }
    public int? IdProposta { get; set; }
    public int? IdAssociado { get; set; }
    public int? IdUnidadeAtendimento { get; set; }
    public int IdVendedor { get; set; }
    public DateTime DataDeCriacao { get; set; }
    public string? Nome { get; set; }
    public string? Documento { get; set; }
    public string? ContaCorrente { get; set; }
    public string? Parecer { get; set; }
    /// <summary>
    /// Starts as an empty list, so Anexos is non-null unless a caller assigns null.
    /// </summary>
    public List<AnexoRevendaViewModel> Anexos { get; set; } = [];
}
