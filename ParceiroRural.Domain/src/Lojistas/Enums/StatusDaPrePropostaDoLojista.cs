/*
 * Pre-proposal stages numbered Filial = 1 to Recusada = 6, with separate members for a return from
 * the head office or the agency; only Recusada lacks a label.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Lojistas.Enums
{
	public enum StatusDaPrePropostaDoLojista
	{
		[Display(Name = "Filial")]
		Filial = 1,

		[Display(Name = "Filial - devolvido pelo matriz")]
		FilialDevolvidoPelaMatriz,

		[Display(Name = "Matriz")]
		Matriz,

		[Display(Name = "Matriz - devolvido pela agência")]
		MatrizDevolvidoPelaAgencia,

		[Display(Name = "Agência")]
		Agencia,
		Recusada
	}
}
