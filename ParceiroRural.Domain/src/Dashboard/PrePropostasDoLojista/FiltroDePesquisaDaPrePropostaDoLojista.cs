/*
 * Lists the filters of the shop pre-proposal dashboard, each with the label shown on screen.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Dashboard.PrePropostasDoLojista
{
	public enum FiltroDePesquisaDaPrePropostaDoLojista
	{
		/// <summary>
		/// Todas is pinned to 1 and the rest follow in order up to KitLiberado at 10; reordering
		/// renumbers every member after the change.
		/// </summary>
		[Display(Name = "Todas")]
		Todas = 1,

		[Display(Name = "Em edição")]
		PropostaEmEdicao,

		[Display(Name = "Em edição - devolvido pela matriz")]
		PropostaEmEdicaoDevolvidoPelaMatriz,

		[Display(Name = "Em análise na matriz")]
		PropostaEmAnalise,

		[Display(Name = "Em análise - devolvida pela agência")]
		PropostaEmAnaliseDevolvidaPelaAgencia,

		[Display(Name = "Aguardando sequência da agência")]
		PropostaEmAnaliseNaAgencia,

		[Display(Name = "Aguardando sequência do técnico / agrônomo")]
		PropostaEmAnaliseTecnica,

		[Display(Name = "Aguardando análise na sede")]
		PropostaEmAnaliseNaSede,

		[Display(Name = "Aguardando análise da gop")]
		PropostaEmAnaliseNaGop,

		[Display(Name = "Kit liberado")]
		KitLiberado
	}
}
