/*
 * Holds an email account's name and address; the explicit constructor sets nothing.
 */
namespace ParceiroRural.Domain.ViewModels.Mensageria;

public sealed class ContaDeEmailResponse
{
    public string Nome { get; set; }
    public string Email { get; set; }

    public ContaDeEmailResponse()
    {
    }
}
