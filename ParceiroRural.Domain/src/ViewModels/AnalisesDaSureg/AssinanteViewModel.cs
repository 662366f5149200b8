/*
 * Turns an Assinante into a flat record through Converter. Id, Nome, GuardaChuva and Tipo are
 * copied as they are. Blank Telefone or Email values become null, so consumers check one empty
 * case instead of null, empty and whitespace.
 */
using ParceiroRural.Domain.Assinantes;
using ParceiroRural.Domain.Assinantes.Enums;

namespace ParceiroRural.Domain.ViewModels.AnalisesDaSureg;

public sealed record AssinanteViewModel
{
    public int Id { get; set; }
    public string Nome { get; set; } = null!;
    public string? Telefone { get; set; }
    public string? Email { get; set; }
    public bool GuardaChuva { get; set; }
    public TipoDeAssinante Tipo { get; set; }

    /// <summary>
    /// A null input gives null instead of throwing, which is why the return type is nullable.
    /// </summary>
    public static AssinanteViewModel? Converter(Assinante assinante)
    {
        if (assinante is null)
        {
            return null;
        }

        // A phone of "   " becomes null. Any other text is kept as given, including surrounding
        // spaces.
        return new AssinanteViewModel
        {
            Id = assinante.Id,
            Nome = assinante.Nome,
            Telefone = !string.IsNullOrWhiteSpace(assinante.Telefone) ? assinante.Telefone : null,
            Email = !string.IsNullOrWhiteSpace(assinante.Email) ? assinante.Email : null,
            GuardaChuva = assinante.GuardaChuva,
            Tipo = assinante.Tipo
        };
    }
}
