/*
 * Flattens a domain attachment into a response whose dates are short-date strings, plus a flag for
 * a due date that is near or already past.
 */
using System;

namespace ParceiroRural.Domain.ViewModels.NovasPropostas;

public sealed record AnexoDoRepositorioResponse
{
    /// <summary>
    /// Threshold in days; a due date exactly 10 days after today still counts as near.
    /// </summary>
    private const short QuantidadeDeDiasProximoDoVencimento = 10;
    
    public int Id { get; set; }
    public string Nome { get; set; }
    public string DataDeCriacao { get; set; }
    public string DataDeEmissao { get; set; }
    public string DataDeVencimento { get; set; }
    public bool EstaProximoDoVencimento { get; set; }
    
    public static AnexoDoRepositorioResponse Converter(Domain.Anexos.Anexo anexo)
    {
        // Missing dates become empty strings. The flag measures from today, so a due date 3 days
        // ago gives -3, which is below 10 and also sets it.
        return new AnexoDoRepositorioResponse
        {
            Id = anexo.Id,
            Nome = anexo.NomeArquivo,
            DataDeCriacao = anexo.DataCriacao.ToShortDateString(),
            DataDeEmissao = anexo.DataEmissao != null ? anexo.DataEmissao.Value.ToShortDateString() : string.Empty,
            DataDeVencimento = anexo.DataVencimento != null ? anexo.DataVencimento.Value.ToShortDateString() : string.Empty,
            EstaProximoDoVencimento = anexo.DataVencimento != null && (anexo.DataVencimento.Value - DateTime.Today).TotalDays <= QuantidadeDeDiasProximoDoVencimento,
        };
    }
}
