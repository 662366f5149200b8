/*
 * Names the kinds of declaration that can be linked, each with its screen label.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.DeclaracoesVinculadas.Enums
{
	public enum TipoDeDeclaracao
	{
		/// <summary>
		/// Members are numbered 1 through 5 by position, so DeclaracaoPronafCusteio is 5 and no
		/// member is 0.
		/// </summary>
		[Display(Name = "Declaração ProAgro")]
		DeclaracaoProagro = 1,

		[Display(Name = "Declaração ProAgro Manual")]
		DeclaracaoProagroManual,

		[Display(Name = "Declaração Limite 80% Pronamp")]
		DeclaracaoLimite80Pronamp,

		[Display(Name = "Declaração - Demais Produtores e PRONAMP")]
		DeclaracaoDemaisProdutoresEPronamp,

		[Display(Name = "Declaração PRONAF Custeio")]
		DeclaracaoPronafCusteio
	}
}
