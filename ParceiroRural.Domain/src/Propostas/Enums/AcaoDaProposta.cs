/*
 * Lists the actions recorded on a proposal, each with a fixed integer and a Display label as its
 * readable text. Declaration order is not numeric order: 52 comes after 22, and 0 and the 60s come
 * after 302. Enum.GetValues returns the members sorted by value, not in this order. The values
 * fall in bands: 1 to 50 without 10, then 52, 60 to 69 without 62 and 63, 74, 200 and 201, and 301
 * and 302. A new member needs a number that none of these uses.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Propostas.Enums;

public enum AcaoDaProposta
{
    [Display(Name = "Proposta aberta")]
    PropostaAberta = 1,

    [Display(Name = "Solicitação impressa")]
    SolicitacaoImpressa = 2,

    [Display(Name = "Envio para a análise da ASTEC")]
    PropostaEncaminhadaParaAnaliseTecnica = 3,

    [Display(Name = "Envio para o criador")]
    PropostaEncaminhadaParaOCriador = 4,

    [Display(Name = "Envio para a análise sede")]
    PropostaEncaminhadaParaAnaliseDaSureg = 5,

    [Display(Name = "Proposta encaminhada para regularização de pendências")]
    PropostaEncaminhadaParaRegularizacaoDePendencias = 6,

    [Display(Name = "Envio para alçada do coordenador")]
    PropostaEncaminhadaParaAlcadaDoCoordenador = 7,

	[Display(Name = "Envio para atualização do cadastro")]
	PropostaEncaminhadaParaAtualizacaoDoCadastro = 8,

    [Display(Name = "Envio para inserção na rede")]
    PropostaEncaminhadaInsercaoNaRede = 9,

    /// <summary>
    /// The value 10, between these two members, is unused, so casting 10 to AcaoDaProposta gives a
    /// value that Enum.IsDefined rejects.
    /// </summary>
    [Display(Name = "Envio para aprovação de crédito na rede colaborativa")]
    PropostaEncaminhadaParaAprovacaoDeCreditoNaRedeColaborativa = 11,

    [Display(Name = "Kit Liberado para impressão")] 
    KitLiberadoParaImpressao = 12,

    [Display(Name = "Kit concluído")] 
    KitConcluido = 13,

    [Display(Name = "Kit finalizado")] 
    KitFinalizado = 14,

    [Display(Name = "Proposta encaminhada para formalização")] 
    PropostaEncaminhadaParaFormalizacao = 15,

    [Display(Name = "Proposta cancelada")] 
    PropostaCancelada = 16,

    [Display(Name = "Proposta enviada para inatividade")]
    PropostaEnviadaParaInatividade = 17,

    [Display(Name = "Proposta retomada da inatividade")]
    PropostaRetomadaDaInatividade = 18,

    [Display(Name = "Proposta retomada do ajuste")]
    PropostaRetomadaDoAjuste = 19,

    [Display(Name = "Envio do dossiê físico")]
    EnvioDoDossieFisico = 20,

    [Display(Name = "Recebimento do dossiê físico")]
    RecebimentoDoDossieFisico = 21,

    [Display(Name = "Dossiê físico devolvido")]
    DossieFisicoDevolvidoParaCorrecao = 22,

    /// <summary>
    /// This member sits among the dossier actions but is numbered 52; no member has 51.
    /// </summary>
    [Display(Name = "Dossiê finalizado pela agência")]
    DossieFinalizadoPelaAgencia = 52,

    [Display(Name = "Proposta duplicada")]
    PropostaDuplicada = 23,

    [Display(Name = "Proposta originada de duplicação")]
    PropostaOriginadaDeDuplicacao = 24,

    [Display(Name = "Proposta encaminhada para análise de liberação")]
    PropostaEncaminhadaParaAnaliseDeLiberacao = 25,

    /// <summary>
    /// Members 26 and 27 differ in name only by the Pos suffix. Their labels show that 27 is the
    /// checklist "para resgate" and 26 is not.
    /// </summary>
    [Display(Name="Proposta encaminhada para aguardando envio do checklist pós")]
    PropostaEncaminhadaParaAguardandoEnvioDoChecklistPos = 26,

    [Display(Name = "Proposta encaminhada para aguardando envio do checklist pós para resgate")]
    PropostaEncaminhadaParaAguardandoEnvioDoChecklist = 27,

    [Display(Name = "Proposta analisada e aguardando envio a GOP")]
    PropostaEncaminhadaParaAnalisadoEAguardandoEnvioAGop = 28,

    [Display(Name = "Proposta encaminhada para análise na GOP")]
    PropostaEncaminhadaParaAnaliseNaGop = 29,

    [Display(Name = "Proposta encaminhada ajuste do dossiê digital")]
    PropostaEncaminhadaParaAjusteDoDossieDigital = 30,

    [Display(Name = "Finalizada")]
    PropostaFinalizada = 31,

    [Display(Name = "Proposta encaminhada para conferência do dossiê digital")]
    PropostaEncaminhadaParaConferenciaDoDossieDigital = 32,

    [Display(Name = "Proposta encaminhada para aguardando assinatura eletrônica")]
    PropostaEncaminhadaParaAguardandoAssinaturaEletronica = 33,
    [Display(Name = "Proposta encaminhada para agência com anexos pendentes")]
    PropostaEncaminhadaParaAgenciaComAnexosPendentes = 34,
    [Display(Name = "Proposta devolvida para sede com anexos pendentes atualizados")]
    PropostaDevolvidaParaSuregComAnexosPendentesAtualizados = 35,
	[Display(Name = "Capacidade de pagamento regovada")]
	CapacidadeDePagamentoRegovada = 36,
	[Display(Name = "Proposta enviada para ajuste da análise")]
	AguardandoAjustesDaAnalise = 37,
	[Display(Name = "Proposta enviada para ajuste da contratação")]
	AguardandoAjustesDaContratacao = 38,
	[Display(Name="Kit adicional liberado")]
	KitAdicionalLiberado = 39,
	[Display(Name="Retorno do coordenador")]
	RetornoDoCoordenador = 40,
	[Display(Name="Envio para o criador de forma automática")] 
	PropostaEncaminhadaParaOCriadorAutomaticamente = 41,

	/// <summary>
	/// Values 42 to 49 run in order: first GOP analysis, its adjustment request, kit release,
	/// sending and then analysis of formalization documents, second GOP analysis, its adjustment
	/// request, and completion.
	/// </summary>
	[Display(Name = "1ª análise na GOP")]
	BndesPrimeiraAnaliseNaGop = 42,

	[Display(Name = "1ª análise na GOP - solicitação de ajuste")]
	BndesPrimeiraAnaliseNaGopSolicitacaoDeAjuste = 43,

	[Display(Name = "Proposta encaminhada para liberação do kit")]
	AguardandoLiberacaoDoKitAposPreFormalisticaBndes = 44,

	[Display(Name = "Aguardando envio de documentos da formalização")]
	AguardandoEnvioDeDocumentosDaFormalizacao = 45,

	[Display(Name = "Análise de documentos da formalização")]
	AnaliseDeDocumentosDaFormalizacao = 46,

	[Display(Name = "2ª análise na GOP")]
	BndesSegundaAnaliseNaGop = 47,

	[Display(Name = "2ª análise na GOP - solicitação de ajuste")]
	BndesSegundaAnaliseNaGopSolicitacaoDeAjuste = 48,

    [Display(Name = "Pré formalistica finalizada")]
    PreFormalisticaFinalizada = 49,
    
    [Display(Name = "Crédito liberado")]
    CreditoLiberado = 50,

    /// <summary>
    /// Values 200 and 201 are the ready-offer pending attachment states, at the agency and at Sede
    /// according to their labels.
    /// </summary>
    [Display(Name = "Oferta pronta com anexo pendente na agência")]
    OfertaProntaComAnexoPendenteNaAgencia = 200,

    [Display(Name = "Oferta pronta com anexo pendente na sede")]
    OfertaProntaComAnexosPendentesNaSureg = 201,

    /// <summary>
    /// The member name says Lojista and the label says matriz. Code compares values through the
    /// member name while screens that read Display show the label, so search for both.
    /// </summary>
    [Display(Name = "Proposta encaminhada para matriz")]
    PropostaEncaminhadaParaLojista = 301,
    
    [Display(Name = "Proposta reencaminhada para agência")]
    PropostaReencaminhadaParaAgencia = 302,

    /// <summary>
    /// Because Nenhuma is 0, it is the default of an unset AcaoDaProposta, even though it is
    /// declared here rather than first.
    /// </summary>
    [Display(Name = "Nenhuma")]
    Nenhuma = 0,

    /// <summary>
    /// KitImpresso (60) and LiberacaoDoKitManual (61) are numbered apart from the other kit actions
    /// at 12 to 14 and 39.
    /// </summary>
    [Display(Name = "Kit impresso")]
    KitImpresso = 60,

    [Display(Name = "Liberação manual do kit")]
    LiberacaoDoKitManual = 61,

    /// <summary>
    /// Only the label ties this member to ready offers; the member name is just Efetivada.
    /// </summary>
    [Display(Name = "Oferta pronta efetivada")]
    Efetivada = 64,

    [Display(Name = "Devolvido para a matriz")]
    DevolvidoParaMatriz = 65,

    [Display(Name = "Enviada para análise após o lojista enviar para a agência")]
    EnviadaParaAnalisePelaSuregAposLojistaEnviarParaAgencia = 66,

    [Display(Name = "Proposta marcada como pendente de anexo")]
    PropostaMarcadaComoPendenteDeAnexo = 67,

    [Display(Name = "Sem pendências de anexo a resolver")]
    AnexosSaoamentePendentesPorAusenciaDePendencias = 68,

    [Display(Name = "Análise dos anexos pendentes concluída")]
    ConcluirAnaliseDosAnexosPendentes = 69,

    /// <summary>
    /// After 69 no member uses 70 to 73, and 74 is the highest value in this run.
    /// </summary>
    [Display(Name = "Anexos alterados")]
    AnexosAlterados = 74
}
