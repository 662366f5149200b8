/*
 * Carries one unit's Id and Nome together with its Selecionado flag.
 */
namespace ParceiroRural.Domain.ViewModels.Propostas;

public class UnidadeDeAtendimentoRequest
{
    public int Id { get; set; }
    public string Nome { get; set; }
    public bool Selecionado { get; set; }
}
