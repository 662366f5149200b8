namespace ParceiroRural.Domain.ViewModels.NovasPropostas;

/// <summary>
/// Guarantee grade offered on the new-proposal form, and whether choosing it asks for a
/// justification.
/// </summary>
public sealed class GrauResponse
{
    public int Id { get; set; }
    public string Nome { get; set; }
    public bool SolicitarJustificativa { get; set; }
}
