/*
 * Lists the filters of the reseller dashboard, with the screen label of each in its Display
 * attribute.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Dashboard.Revendas
{
	public enum FiltroDePesquisaDeRevenda
	{
		/// <summary>
		/// Values are positional from Todas = 1 to AguardandoAnaliseDaGop = 12.
		/// FinalizadosNosUltimos30Dias, for example, is 10, so inserting a member above it would
		/// change that number for any stored or transmitted value.
		/// </summary>
		[Display(Name = "Todas")]
		Todas = 1,

		[Display(Name = "Em edição")]
		PropostaEmEdicao,

		[Display(Name = "Aguardando sequência da agência")]
		AguardadndoSequenciaDaAgencia,

		[Display(Name = "Aguardando sequência do técnico / agrônomo")]
		AguardandoSequenciaDoTecnicoAgronomo,

		[Display(Name = "Aguardando análise")]
		AguardandoAnalise,

		[Display(Name = "Aguardando assinatura")]
		AguardandoAssinatura,

		[Display(Name = "Solicitação de pagamento enviados ao bndes")]
		SolicitacaoDePagementoEnviadosAoBndes,

		[Display(Name = "Kit liberado para impressão")]
		KitLiberadoParaImpressao,

		[Display(Name = "Aguardando regularização de pendências")]
		AguardandoRegularizacaoDePendencias,

		[Display(Name = "Finalizados nos ultímos 30 dias")]
		FinalizadosNosUltimos30Dias,

		[Display(Name = "Aguardando analise da sureg")]
		AguardandoAnaliseDaSureg,

		[Display(Name = "Aguardando analise da gop")]
		AguardandoAnaliseDaGop
	}
}
