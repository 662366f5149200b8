namespace ParceiroRural.Domain.ViewModels.MotivosDeDevolucao;

/// <summary>
/// Row of the return-reason listing.
/// </summary>
public sealed class MotivoDeDevolucaoResponse
{
    public int Id { get; set; }
    public string Nome { get; set; }
}
