/*
 * Carries one attachment as a name, Base64-encoded content and a content type.
 */
namespace ParceiroRural.Domain.ViewModels.Mensageria;

public sealed class AnexoRequest
{
    public string Nome { get; set; }
    public string Base64 { get; set; }
    public string ContentType { get; set; }
}
