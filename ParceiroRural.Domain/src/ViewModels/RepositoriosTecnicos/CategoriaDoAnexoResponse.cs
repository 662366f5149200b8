/*
 * Copies an attachment category's id and name into a plain response record.
 */
using ParceiroRural.Domain.Anexos;

namespace ParceiroRural.Domain.ViewModels.RepositoriosTecnicos;

public sealed record CategoriaDoAnexoResponse
{
	public int Id { get; set; }
	public string Nome { get; set; }
	public static CategoriaDoAnexoResponse Converter(CategoriaDoAnexo categoriaDoAnexo)
	{
		return new CategoriaDoAnexoResponse
		{
			Id = categoriaDoAnexo.Id,
			Nome = categoriaDoAnexo.Nome,
		};
	}

}
