/*
 * Maps an AnexoNecessario entity into this flat response record through the static Converter,
 * copying id and type and turning the usage location into display text.
 */
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.AnexosNecessarios.Enums;

using IronBug.Helpers;

namespace ParceiroRural.Domain.ViewModels.RepositoriosTecnicos;

public sealed record AnexoNecessarioResponse
{
    public int Id { get; set; }
    public string? Nome { get; set; }
    public string? LocalDeUso { get; set; }
    public TipoDeAnexoNecessario? Tipo { get; set; }

    public static AnexoNecessarioResponse Converter(AnexoNecessario anexoNecessario)
    {
        var response = new AnexoNecessarioResponse();

        response.Id = anexoNecessario.Id;
        // Nome is filled from the entity's Descricao field.
        response.Nome = anexoNecessario.Descricao;
        // The response carries the DisplayName text of LocalUso instead of the LocalUso value
        // itself.
        response.LocalDeUso = anexoNecessario.LocalUso.DisplayName();
        response.Tipo = anexoNecessario.Tipo;

        return response;
    }
}
