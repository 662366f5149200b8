/*
 * Lists the actions that move a Proagro insurance case between states, each with an explicit value
 * and a Portuguese Display label. Values 1 to 16 and 100 to 105 form two separate runs, and 200
 * stands alone. The values do not line up with StatusDoSeguroProagro member for member: Solicitado
 * is 3 here but 2 there, so converting between the two enums by integer lands on a different
 * member.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.SegurosProagro
{
    public enum AcaoDoSeguroProagro
    {
        [Display(Name = "Proagro acionado na agência")]
        AcionadoNaAgencia = 1,

        [Display(Name = "Proagro acionado pelo técnico")]
        AcionadoPeloTecnico = 2,

        [Display(Name = "Proagro solicitado")]
        Solicitado = 3,

        [Display(Name = "Proagro devolvido para edição")]
        DevolvidoParaEdicao = 4,

        [Display(Name = "Enviado para aguardando laudo final")]
        EnviadoParaAguardandoLaudoFinal = 5,

        [Display(Name = "Enviado para aguardando documentação para envio a GOP")]
        EnviadoParaAguardandoDocumentacaoParaEnvioAGop = 6,

        [Display(Name = "Enviado para análise do laudo final")]
        EnviadoParaConferenciaDoLaudoFinal = 7,

        [Display(Name = "Devolvido para aguardando documentação para envio a GOP")]
        DevolvidoParaAguardandoDocumentacaoParaEnvioAGop = 8,

        [Display(Name = "Enviado para análise na GOP")]
        EnviadoParaAnaliseNaGop = 9,

        [Display(Name = "Súmula liberada")]
        SumulaLiberada = 10,

        [Display(Name = "Enviado para reanálise")]
        EnviadoParaReanalise = 11,

        [Display(Name = "Devolvido para análise na GOP")]
        DevolvidoParaAnaliseNaGop = 12,

        [Display(Name = "Enviado para conferência da súmula assinada")]
        EnviadoParaConferenciaDaSumulaAssinada = 13,

        [Display(Name = "Devolvido para resultado do julgamento")]
        DevolvidoParaResultadoDoJulgamento = 14,

        /// <summary>
        /// EnviadoParaJulgamentoDaCer is 15 here, while JulgamentoDaCer is 12 in
        /// StatusDoSeguroProagro.
        /// </summary>
        [Display(Name = "Enviado para julgamento da CER")]
        EnviadoParaJulgamentoDaCer = 15,

        [Display(Name = "Devolvido resultado do julgamnto pela CER")]
        DevolvidoParaResultadoDoJulgamentoPelaCer = 16,

        [Display(Name = "Acionamento de desistência")]
        AcionamentoDeDesistencia = 100,

        /// <summary>
        /// Values 101 and 102 are swapped compared with StatusDoSeguroProagro, where 101 is
        /// DesistenciaDevolvidoPelaSede and 102 is ProcessoDeDesistencia.
        /// </summary>
        [Display(Name = "Enviado para processo de desistência")]
        EnviadoParaProcessoDeDesistencia = 101,

        [Display(Name = "Devolvido para desistência")]
        DesistenciaDevolvidoPelaSede = 102,

        [Display(Name = "Enviado para aguardando assinatura do termo de desistência")]
        EnviadoParaAguardandoAssinaturaDoTermoDeDesistencia = 103,

        [Display(Name = "Enviado cancelamento no SICOR")]
        EnviadoParaCancelamentoNoSicor = 104,

        [Display(Name = "Cancelado")]
        Cancelado = 105,

        /// <summary>
        /// Cancelado (105) and Finalizado (200) have the same values in this enum and in
        /// StatusDoSeguroProagro.
        /// </summary>
        [Display(Name = "Finalizado")]
        Finalizado = 200
    }
}
