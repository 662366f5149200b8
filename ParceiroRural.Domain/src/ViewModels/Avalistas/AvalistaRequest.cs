/*
 * Mutable record carrying one avalista's data, linked to a proposal by IdProposta; it applies no
 * validation or defaults of its own.
 */
namespace ParceiroRural.Domain.ViewModels.Avalistas;

public sealed record AvalistaRequest
{
    public int Id { get; set; }
    public int IdProposta { get; set; }
    /// <summary>
    /// Nullable, like Patrimonio and BacenTotal, so these may be left unset, while Id and
    /// IdProposta fall back to 0.
    /// </summary>
    public int? IdAssociado { get; set; }
    public string Nome { get; set; }
    public string Documento { get; set; }
    public string ContaCorrente { get; set; }
    public bool TemOcorrenciaSerasa { get; set; }
    public string JustificativaSerasa { get; set; }
    public decimal? Patrimonio { get; set; }
    public decimal? BacenTotal { get; set; }
    
}
