/*
 * Review state of a dossier attachment: NaoAnalisado = 1, Aprovado = 2 and Rejeitado = 3, with
 * only the first carrying a label.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Dossies.Enums
{
	public enum StatusDoAnexoDoDossie
	{
		[Display(Name = "Não analisado")]
		NaoAnalisado = 1,
		Aprovado,
		Rejeitado
	}
}
