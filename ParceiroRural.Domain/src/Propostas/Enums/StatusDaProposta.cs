/*
 * Lists every state a proposal can be in, each with an explicit integer and, for most members, a
 * Portuguese Display label. The integer identifies a member, not its position in the list. Members
 * are grouped by topic, so neighbours such as Edicao (1) and EdicaoDevolvidoPeloTecnico (16) are
 * far apart in value. No member is 0, so default(StatusDaProposta) names no state. Casting an
 * unused number such as 43 gives an unnamed value that Enum.IsDefined rejects.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Propostas.Enums
{
    public enum StatusDaProposta
    {
        [Display(Name = "Em edição")]
        Edicao = 1,

        /// <summary>
        /// Each 'devolvida' member keeps the name of the stage it returns to and adds who sent the
        /// proposal back; both 16 and 17 reopen editing.
        /// </summary>
        [Display(Name = "Em edição - devolvida pelo técnico/agrônomo")]
        EdicaoDevolvidoPeloTecnico = 16,

        [Display(Name = "Em Edição - devolvida pela célula analista/sede")]
        EdicaoDevolvidoPelaSureg = 17,

        [Display(Name = "Em análise da ASTEC")]
        AnaliseTecnica = 2,

        [Display(Name = "Em análise da ASTEC - devolvida pelo criador")]
        AnaliseTecnicaDevolvidoPeloCriador = 18,

        [Display(Name = "Em análise da ASTEC - devolvida pela célula analista/sede")]
        AnaliseTecnicaDevolvidoPelaSureg = 19,

        [Display(Name = "Em análise sede")]
        AnaliseSureg = 3,

        [Display(Name = "Em análise sede - retorno pelo criador/gerente")]
        AnaliseSuregDevolvidaPeloCriador = 20,

        [Display(Name = "Em análise sede - retorno pelo técnico/agronomo")]
        AnaliseSuregDevolvidoPeloTecnico = 21,

        [Display(Name = "Em análise sede - retorno alçada coordenador")]
        AnaliseSuregDevolvidoPeloCoordenador = 22,

        [Display(Name = "Alçada coordenador")]
        AlcadaCoordenador = 14,

        /// <summary>
        /// The CelulaDigitacao members 7, 11 and 30 are labelled only by what they wait for, and
        /// their labels do not mention the cell.
        /// </summary>
        [Display(Name = "Aguardando atualização do cadastro")]
        CelulaDigitacaoAguardandoAtualizacaoCadastro = 7,

        [Display(Name = "Aguardando inserção na rede colaborativa")]
        CelulaDigitacaoAguardandoCadastroDaOperacao = 11,

        [Display(Name = "Aguardando aprovação de crédito")]
        CelulaDigitacaoAguardandoAprovacaoDeCredito = 30,

        /// <summary>
        /// From here on, labels often differ from member names: AguardandoEnvioParaAnaliseDeCredito
        /// reads 'Liberado para integração'. Search the code by member or value, not by label text.
        /// </summary>
        [Display(Name = "Liberado para integração - proposta de crédito ")]
        AguardandoEnvioParaAnaliseDeCredito = 9,

        [Display(Name = "Aguardando aprovação da proposta de crédito")]
        AguardandoRespostaDoAnaliseDeCredito = 10,

        [Display(Name = "Aguardando formalização do Kit")]
        AguardandoLiberacaoDoKit = 8,

        [Display(Name = "Kit liberado para impressão")]
        KitLiberado = 12,

        /// <summary>
        /// DossieFisicoEnviado (27) is shown as awaiting receipt and DossieFisicoRecebido (28) as
        /// awaiting conferência, so each label names the step still to come.
        /// </summary>
        [Display(Name = "Aguardando recebimento do dossiê físico")]
        DossieFisicoEnviado = 27,

        [Display(Name = "Aguardando conferência do dossiê físico")]
        DossieFisicoRecebido = 28,

        [Display(Name = "Dossiê físico devolvido para correções")]
        DossieFisicoDevolvidoParaCorrecoes = 29,

        /// <summary>
        /// KitConcluido (15) is shown as awaiting finalisation and is listed before KitFinalizado
        /// (13), so list order is not numeric order.
        /// </summary>
        [Display(Name = "Kit aguardando finalização")]
        KitConcluido = 15,

        [Display(Name = "Kit finalizado")]
        KitFinalizado = 13,

        [Display(Name = "Aguardando assinatura eletrônica")]
        AguardandoAssinaturaEletronica = 40,

        [Display(Name = "Aguardando formalização do Kit adicional")]
        AguardandoLiberacaoDoKitAdicional = 23,

        [Display(Name = "Kit adicional liberado para impressão")]
        KitAdicionalLiberado = 24,

        [Display(Name = "Kit adicional aguardando finalização")]
        KitAdicionalConcluido = 25,

        [Display(Name = "Kit adicional finalizado")]
        KitAdicionalFinalizado = 26,

        [Display(Name = "Aguardando envio do checklist pós para resgate")]
        AguardandoEnvioDoChecklist = 34,

        [Display(Name = "Análise de liberação")]
        AnaliseDeLiberacao = 35,

        [Display(Name = "Análise na GOP - Checklist pós")]
        AnaliseNaGop = 36,

        /// <summary>
        /// Finalizado (37) has no Display attribute, so a lookup of that attribute for it finds
        /// none; Lojista (300) is the same.
        /// </summary>
        Finalizado = 37,

        [Display(Name = "Analisado e aguardando envio a GOP")]
        AnalisadoEAguardandoEnvioAGop = 38,

        [Display(Name = "Conferência do dossiê digital")]
        ConferenciaDoDossieDigital = 39,

        [Display(Name = "Dossiê digital aguardando ajustes")]
        AguardandoAjusteDoDossieDigital = 41,

        [Display(Name = "Dossiê finalizado pela agência")]
        DossieFinalizadoPelaAgencia = 52,

        /// <summary>
        /// The outcomes Aprovado, Cancelado and Reprovado hold the low values 4, 5 and 6, although
        /// they are listed after stages numbered up to 52.
        /// </summary>
        [Display(Name = "Aprovada")]
        Aprovado = 4,

        [Display(Name = "Cancelada")]
        Cancelado = 5,

        [Display(Name = "Reprovada")]
        Reprovado = 6,

        [Display(Name = "Aguardando ajustes da análise")]
        AguardandoAjustesDaAnalise = 31,

        [Display(Name = "Aguardando ajustes da contratação")]
        AguardandoAjustesDaContratacao = 42,

        [Display(Name = "Aguardando regularização")]
        AguardandoRegularizacaoDeAnexo = 32,

        [Display(Name = "Devolvido da regularização")]
        DevolvidoDaRegularizacaoDeAnexo = 33,

        /// <summary>
        /// Members 44 to 51 form one contiguous block: two GOP review passes, each with its
        /// adjustment request, ending in PreFormalisticaFinalizada.
        /// </summary>
        [Display(Name = "1ª análise na GOP")]
        BndesPrimeiraAnaliseNaGop = 44,

        [Display(Name = "1ª análise na GOP - solicitação de ajuste")]
        BndesPrimeiraAnaliseNaGopSolicitacaoDeAjuste = 45,

        /// <summary>
        /// Has the same label as AguardandoLiberacaoDoKit (8) except for a lower-case k, so the two
        /// look alike in label lists; tell them apart by value, 46 or 8.
        /// </summary>
        [Display(Name = "Aguardando formalização do kit")]
        AguardandoLiberacaoDoKitAposPreFormalisticaBndes = 46,

        [Display(Name = "Aguardando envio de documentos da formalização")]
        AguardandoEnvioDeDocumentosDaFormalizacao = 47,

        [Display(Name = "Análise de documentos da formalização")]
        AnaliseDeDocumentosDaFormalizacao = 48,

        [Display(Name = "2ª análise na GOP")]
        BndesSegundaAnaliseNaGop = 49,

        [Display(Name = "2ª análise na GOP - solicitação de ajuste")]
        BndesSegundaAnaliseNaGopSolicitacaoDeAjuste = 50,

        [Display(Name = "Pré formalistica finalizada")]
        PreFormalisticaFinalizada = 51,

        /// <summary>
        /// The values 200, 201 and 300 lie well above the 1 to 90 range used by every other member.
        /// </summary>
        [Display(Name = "Oferta pronta com anexos pendentes na sede")]
        OfertaProntaComAnexosPendentesNaSureg = 200,
        
        [Display(Name = "Oferta pronta com anexos pendentes na agência")]
        OfertaProntaComAnexoPendenteNaAgencia = 201,

        Lojista = 300,

        [Display(Name = "Kit pendente de assinatura")]
        KitPendenteDeAssinatura = 67,

        [Display(Name = "Enviada para análise")]
        EnviadaParaAnalise = 73,

        [Display(Name = "Devolvida para a matriz")]
        DevolvidaParaMatriz = 74,

        [Display(Name = "Oferta pronta efetivada")]
        OfertaProntaEfetivada = 79,

        [Display(Name = "Notificação da apólice")]
        Notificação_Apólice = 90
    }
}
