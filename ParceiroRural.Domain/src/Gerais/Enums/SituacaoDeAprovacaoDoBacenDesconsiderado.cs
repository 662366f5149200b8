/*
 * Three-state value for this Bacen approval situation: NaoAnalisado = 1, Sim = 2 and Nao = 3. Sim
 * carries neither a Display nor a Description label.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Gerais.Enums
{
	public enum SituacaoDeAprovacaoDoBacenDesconsiderado
	{
		[Display(Name = "Não analisado"), Description("Não analisado")]
		NaoAnalisado = 1,
		Sim,

		[Display(Name = "Não"), Description("Não")]
		Nao
	}
}
