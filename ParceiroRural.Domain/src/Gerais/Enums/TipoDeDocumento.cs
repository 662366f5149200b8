/*
 * Document kinds with no explicit start value, so Cpf is 0, the default value, and Cnpj is 1.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Gerais.Enums
{
	public enum TipoDeDocumento
	{
		[Display(Name = "CPF")]
		Cpf,

		[Display(Name = "CNPJ")]
		Cnpj
	}
}
