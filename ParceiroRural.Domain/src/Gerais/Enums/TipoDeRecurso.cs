/*
 * Kinds of resource, numbered Custeio = 1 through Outros = 4; only Comercializacao has a label.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Gerais.Enums
{
	public enum TipoDeRecurso
	{
		Custeio = 1,
		Investimento,

		[Display(Name = "Comercialização")]
		Comercializacao,
		Outros
	}
}
