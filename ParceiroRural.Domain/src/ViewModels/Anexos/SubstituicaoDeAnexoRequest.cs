/*
 * Carries Id, NomeArquivo, ContentType, an optional DataDeVencimento and a Base64 string, with no
 * validation or conversion logic.
 */
using System;

namespace ParceiroRural.Domain.ViewModels.Anexos;

public sealed record SubstituicaoDeAnexoRequest
{
    public int Id { get; set; }
    public string NomeArquivo { get; set; }
    public string ContentType { get; set; }
    public DateTime? DataDeVencimento { get; set; }
    public string Base64 { get; set; }
}
