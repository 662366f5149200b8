/*
 * Insurance situations. ComSeguro is 0, so default(SituacaoDoSeguro) is ComSeguro.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Propostas.Enums;

public enum SituacaoDoSeguro
{
	[Display(Name = "Com seguro")]
	ComSeguro = 0,

	[Display(Name = "Sem seguro")]
	SemSeguro = 1,

	[Display(Name = "PROAGRO")]
	Proagro = 2
}
