/*
 * Insurance payment modes 1 to 3 carry the same text in Display and in Description, so code
 * reading either attribute gets it; keep both equal when editing. The default value 0 matches no
 * member.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Propostas.Enums;

public enum SeguroTranquilidadeFinanceira
{
	[Display(Name = "Não definido")]
	[Description("Não definido")]
	NaoDefinido = 1,

	[Display(Name = "Parcela única")]
	[Description("Parcela única")]
	ParcelaUnica = 2,

	[Display(Name = "Parcelas mensais")]
	[Description("Parcelas mensais")]
	ParcelasMensais = 3
}
