/*
 * Identifies one return reason by its Id and carries its name.
 */
namespace ParceiroRural.Domain.ViewModels.MotivosDeDevolucao;

public class MotivoDeDevolucaoRequest
{
    public int Id { get; set; }
    public string Nome { get; set; }
}
