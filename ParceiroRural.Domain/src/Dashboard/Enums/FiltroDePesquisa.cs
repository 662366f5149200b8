/*
 * Lists the filters a proposal dashboard search can apply, and gives each one its screen text
 * through a DataAnnotations Display label. The members run from editing through technical
 * analysis, central analysis, approval, credit, kit formalization and printing, dossier checks and
 * release of funds. After those come cross-cutting filters such as insurance, inactive proposals,
 * the Bndes analysis rounds, ready offers and recent submissions. Each member's integer comes only
 * from its position, so this file fixes both the text and the number of every filter.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Dashboard.Enums
{
	/// <summary>
	/// Numbering starts at 1 on the first member, and each later member is the previous value plus
	/// one, so the 84 members run from 1 to 84. Inserting or removing a member shifts every value
	/// after it, which changes the meaning of any integer already stored or sent elsewhere. Adding
	/// new filters at the end leaves the existing numbers intact. No member is 0, so
	/// default(FiltroDePesquisa) and an unassigned field hold a value that matches no filter.
	/// </summary>
	public enum FiltroDePesquisa
	{
		[Display(Name = "Em edição")]
		PropostaEmEdicaoGeral = 1,

		/// <summary>
		/// Shares the label "Em edição" with the member above, so the two filters show the same
		/// text. Code that maps a label back to a member cannot tell them apart and must go by the
		/// member or its number, 1 there and 2 here.
		/// </summary>
		[Display(Name = "Em edição")]
		PropostaEmEdicao,

		[Display(Name = "Devolvida pelo técnico/agrônomo (re-análise)")]
		PropostaEmEdicaoDevolvidaPeloTecnico,

		/// <summary>
		/// This member is 4, and PropostaEmAnaliseTecnicaDevolvidoPelaSureg at 8 carries the same
		/// label, so a screen listing both shows identical text.
		/// </summary>
		[Display(Name = "Devolvida pela célula analista/sede (re-análise)")]
		PropostaEmEdicaoDevolvidaPelaSureg,

		[Display(Name = "em análise da ASTEC")]
		PropostaEmAnaliseTecnicaGeral,

		[Display(Name = "Aguardando projeto técnico")]
		PropostaEmAnaliseTecnica,

		[Display(Name = "Devolvida pelo criador/gerente (re-análise)")]
		PropostaEmAnaliseTecnicaDevolvidoPeloCriador,

		[Display(Name = "Devolvida pela célula analista/sede (re-análise)")]
		PropostaEmAnaliseTecnicaDevolvidoPelaSureg,
		
		/// <summary>
		/// The label repeats on the next member: PropostaEmAnaliseSuregParaOTecnico is 9 and
		/// PropostaEmAnaliseSuregGeral is 10, and both show the same text.
		/// </summary>
		[Display(Name = "Em análise na célula analista/sede")]
		PropostaEmAnaliseSuregParaOTecnico,

		[Display(Name = "Em análise na célula analista/sede")]
		PropostaEmAnaliseSuregGeral,

		[Display(Name = "Aguardando análise")]
		PropostaEmAnaliseSureg,

		[Display(Name = "Em análise na célula analista/sede (pré-aprovada)")]
		PropostaEmAnaliseSuregPreAprovada,

		[Display(Name = "Retorno pelo criador (re-análise)")]
		PropostaEmAnaliseSuregDevolvidaPeloCriador,

		[Display(Name = "Retorno pelo técnico (re-análise)")]
		PropostaEmAnaliseSuregDevolvidoPeloTecnico,

		[Display(Name = "Retorno alçada coordenador")]
		PropostaEmAnaliseSuregDevolvidoPeloCoordenador,

		[Display(Name = "Análise em andamento (sob meu chekout)")]
		PropostaPendenteDaMinhaAnaliseSureg,

		[Display(Name = "Aguardando alçada do coordenador")]
		PropostaAguardandoAlcadaCoordenador,

		[Display(Name = "Aguardando alçada (sob meu checkout)")]
		PropostaPendenteDaMinhaAlcadaCoordenador,

		[Display(Name = "Aguardando atualização do cadastro")]
		PropostaAguardandoAtualizacaoDoCadastro,

		[Display(Name = "Atualização do cadastro em andamento (sob meu chekout)")]
		PropostaAguardandoAtualizacaoDoCadastroSobMeuCheckout,

		[Display(Name = "Liberado para integração - proposta de crédito")]
		PropostaEmProcessoDeIntegracao,

		[Display(Name = "Aguardando aprovação da proposta de crédito")]
		PropostaAguardandoRespostaDoAnaliseDeCredito,

		[Display(Name = "Aguardando inserção na rede colaborativa")]
		PropostaAguardandoCadastroDaOperacao,

		[Display(Name = "Inserção na rede colaborativa em andamento (sob meu chekout)")]
		PropostaPendenteDeMeuCadastramentoDaOperacao,
		
		[Display(Name = "Aguardando aprovação de crédito")]
		PropostaAguardandoAprovacaoDeCredito,

		[Display(Name = "Aguardando formalização do kit")]
		PropostaNaCelulaDeFormalizacao,

		[Display(Name = "Formalização do kit em andamento (sob meu checkout)")]
		PropostaPendenteDaMinhaLiberacaoDoKit,

		[Display(Name = "Kit liberado para impressão")]
		PropostaComKitLiberado,

		[Display(Name = "Demais kits liberados para impressão")]
		DemaisPropostasComKitLiberado,

		[Display(Name = "Kit já impresso")]
		PropostaComKitImpresso,

		[Display(Name = "Kit adicional liberado para impressão")]
		PropostaComKitAdicionalLiberado,

		[Display(Name = "Dossiê aguardando finalização da agência")]
		PropostasComDossieAguardandoFinalizacaoNaAgencia,

		[Display(Name = "Dossiê finalizado pela agência")]
		PropostasComDossieFinalizadoPelaAgencia,

		[Display(Name = "Propostas aguardando correções do dossiê")]
		PropostasAguardandoCorrecoesDoDossieFisico,

		[Display(Name = "Aguardando recebimento do dossiê")]
		PropostasAguardandoRecebimentoDoDossieFisico,

		[Display(Name = "Aguardando conferência do dossiê")]
		PropostasAguardandoConferenciaDoDossieFisico,

		[Display(Name = "Aguardando conferência do dossiê (sob meu checkout)")]
		PropostasAguardandoMinhaConferenciaDoDossieFisico,

		[Display(Name = "Kit concluído")]
		PropostaComKitConcluido,

		[Display(Name = "Kit finalizado")]
		PropostaComKitFinalizado,

		[Display(Name = "Aguardando retorno físico do kit")]
		PropostaAguardandoConclusaoDokit,

		[Display(Name = "Aguardando finalização do kit")]
		PropostaPendenteDeFinalizacaoDoKit,

		/// <summary>
		/// PropostaComRecursoLiberado (42) and PropostasComRecursoLiberado further down (65,
		/// labelled "Geral") differ only by the plural, yet they are separate filters with separate
		/// numbers. Picking the wrong name compiles and quietly selects the other filter.
		/// </summary>
		[Display(Name = "Recursos liberados")]
		PropostaComRecursoLiberado,

		[Display(Name = "Propostas de crédito reprovadas")]
		PropostaReprovada,

		[Display(Name = "Cancelada")]
		PropostaCancelada,

		[Display(Name = "Andamento")]
		PropostaEmAndamento,

		[Display(Name = "Propostas com anexos pendentes")]
		PropostaComAnexosPendentes,

		[Display(Name = "Propostas com anexos pendentes de análise")]
		PropostaComAnexosPendentesDeAnalise,

		/// <summary>
		/// Todas sits mid-list at value 48, not at 1 as in the reseller and shop pre-proposal
		/// filter enums, so its integer cannot be assumed to match across these enums.
		/// </summary>
		[Display(Name = "Todas")]
		Todas,

		[Display(Name = "Cartas aguardando quitação")]
		PropostaComCartaAguardandoQuitacao,

		[Display(Name = "Cartas aguardando impressão")]
		PropostaComCartaAguardandoImpressao,

		[Display(Name = "Cartas impressas")]
		PropostaComCartaImpressas,

		[Display(Name = "Proagro não acionado")]
		ProagroNaoAcionado,

		[Display(Name = "Propostas sem produtividade informada")]
		PropostasSemProdutividadeInformada,

		[Display(Name = "Propostas passíveis de seguro")]
		PropostaPassivelDeSeguro,

		[Display(Name = "Propostas com seguro contratado")]
		PropostaComSeguroContratado,

		[Display(Name = "Propostas inativas")]
		PropostasInativas,

		[Display(Name = "Propostas aguardando ajustes")]
		PropostaAguardandoAjustes,

		[Display(Name = "Propostas aguardando ajustes da análise")]
		PropostaAguardandoAjustesDaAnalise,

		[Display(Name = "Propostas aguardando ajustes da contratação")]
		PropostaAguardandoAjustesDaContratacao,

		[Display(Name = "Propostas aguardando regularização de anexos")]
		PropostasAguardandoRegularizacaoDeAnexo,

		[Display(Name = "Propostas aguardando análise")]
		PropostaEmAnaliseSuregRevenda,

		[Display(Name = "Propostas devolvidas da regularização")]
		PropostaEmAnaliseSuregDevolvidoDaRegularizacaoRevenda,

		[Display(Name = "Aguardando envio do checklist pós para resgate")]
		PropostasAguardandoEnvioDoChecklist,

		[Display(Name = "Em análise de liberação")]
		PropostasEmAnaliseDeLiberacao,

		[Display(Name = "Geral")]
		PropostasComRecursoLiberado,

		[Display(Name = "Analisada e aguardando envio a GOP")]
		PropostasAnalisadasEAguardandoEnvioAGop,

		[Display(Name = "Em análise na GOP")]
		PropostasEmAnaliseNaGop,

		[Display(Name = "Em conferência do dossiê digital")]
		PropostasEmConferenciaDoDossieDigital,

		[Display(Name = "Dossiê digital aguardando ajustes")]
		PropostasAguardandoAjusteDoDossieDigital,

		[Display(Name = "Aguardando assinatura eletrônica")]
		PropostasAguardandoAssinaturaEletronica,

		[Display(Name = "Finalizadas")]
		PropostasFinalizadas,

		[Display(Name = "1ª análise na GOP")]
		BndesPrimeiraAnaliseNaGop,

		[Display(Name = "1ª análise na GOP - solicitação de ajuste")]
		BndesPrimeiraAnaliseNaGopSolicitacaoDeAjuste,

		[Display(Name = "Aguardando envio de documentos da formalização")]
		PropostasAguardandoEnvioDeDocumentosDaFormalizacao,

		[Display(Name = "Análise de documentos da formalização")]
		PropostasEmAnaliseDeDocumentosDaFormalizacao,

		[Display(Name = "2ª análise na GOP")]
		BndesSegundaAnaliseNaGop,

		[Display(Name = "2ª análise na GOP - solicitação de ajuste")]
		BndesSegundaAnaliseNaGopSolicitacaoDeAjuste,

		[Display(Name = "Ofertas prontas")]
		OfertasProntasNaoSolicitadas,

		[Display(Name = "Ofertas prontas com anexos pendentes na agência")]
		OfertasProntasComAnexosPendentesNaAgencia,

		[Display(Name = "Ofertas prontas com anexos pendentes na sede")]
		OfertasProntasComAnexosPendentesNaSureg,

		[Display(Name = "Prazo de liberação")]
		PrazoDeLiberacao,

		[Display(Name = "Proposta ativas")]
		PropostasAtivas,

		[Display(Name = "Enviadas para sede no último dia")]
		EnviadaParaSedeNoUltimoDiaUtil,

		/// <summary>
		/// The last two members are 83 and 84, so the next filter appended after this one would be
		/// 85.
		/// </summary>
		[Display(Name = "Enviadas para sede há dois dias")]
		EnviadaParaSedeHaDoisDiasAtras,
	}
}
