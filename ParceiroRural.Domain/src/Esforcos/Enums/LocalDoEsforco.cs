/*
 * Names where an effort is logged; its only member, AnaliseSureg, is 1.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Esforcos.Enums
{
	public enum LocalDoEsforco
	{
		[Display(Name = "Analise da sede")]
		AnaliseSureg = 1
	}
}
