/*
 * Lists the signature modes. Nenhum is set explicitly to 0, so an unset value is a named member,
 * and the other modes run from 1 to 3.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Gerais.Enums
{
	public enum TipoDeAssinatura
	{
		Nenhum = 0,
		[Display(Name = "Não definido")]
		NaoDefinido = 1,

		[Display(Name = "À distância")]
		ADistancia,

		[Display(Name = "Presencial")]
		Presencial
	}
}
