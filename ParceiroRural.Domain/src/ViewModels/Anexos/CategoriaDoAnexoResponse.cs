/*
 * Turns a CategoriaDoAnexo into a response carrying its Id and Nome; because the constructor is
 * private, outside code builds new instances through Converter.
 */
using ParceiroRural.Domain.Anexos;

namespace ParceiroRural.Domain.ViewModels.Anexos;

public sealed record CategoriaDoAnexoResponse
{
    public int Id { get; set; }
    public string Nome { get; set; }

    private CategoriaDoAnexoResponse(int id, string nome)
    {
        Id = id;
        Nome = nome;
    }

    /// <summary>
    /// A null categoriaDoAnexo throws NullReferenceException.
    /// </summary>
    public static CategoriaDoAnexoResponse Converter(CategoriaDoAnexo categoriaDoAnexo)
    {
        return new CategoriaDoAnexoResponse(categoriaDoAnexo.Id, categoriaDoAnexo.Nome);
    }
}
