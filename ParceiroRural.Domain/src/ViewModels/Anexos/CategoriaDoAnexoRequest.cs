/*
 * Holds an Id and Nome and copies both, unchanged, into a new CategoriaDoAnexo through the static
 * Converter.
 */
using ParceiroRural.Domain.Anexos;

namespace ParceiroRural.Domain.ViewModels.Anexos;

public sealed record CategoriaDoAnexoRequest
{
    public int Id { get; set; }
    public string Nome { get; set; }

    /// <summary>
    /// A null request throws NullReferenceException when Id is read.
    /// </summary>
    public static CategoriaDoAnexo Converter(CategoriaDoAnexoRequest request)
    {
        return new CategoriaDoAnexo
        {
            Id = request.Id,
            Nome = request.Nome
        };
    }
}
