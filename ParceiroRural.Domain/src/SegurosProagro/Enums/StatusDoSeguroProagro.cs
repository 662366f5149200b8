/*
 * Lists the states a Proagro insurance case can hold: 1 to 15 for the main path, 100 to 105 for
 * withdrawal and 200 for finished. EmEdicao is 1 and no member is 0, so
 * default(StatusDoSeguroProagro) names no state. Solicitado is the only member without a Display
 * label.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.SegurosProagro.Enums
{
    public enum StatusDoSeguroProagro
    {
        [Display(Name = "Em edição")]
        EmEdicao = 1,

        Solicitado = 2,

        [Display(Name = "Devolvido para edição")]
        DevolvidoParaEdicao = 3,

        [Display(Name = "Aguardando laudo final")]
        AguardandoLaudoFinal = 4,

        [Display(Name = "Aguardando documentação para envio a GOP")]
        AguardandoDocumentacaoParaEnvioAGop = 5,

        [Display(Name = "Conferência do laudo")]
        ConferenciaDoLaudo = 6,

        [Display(Name = "Devolvido para aguardando documentação para envio a GOP")]
        DevolvidoParaAguardandoDocumentacaoParaEnvioAGop = 7,

        [Display(Name = "Análise na GOP")]
        EmAnaliseNaGop = 8,

        /// <summary>
        /// ResultadoDoJulgamento is 9 here and 4 in TabelaDoSeguroProagro, so casting one enum to
        /// the other by value does not keep the name.
        /// </summary>
        [Display(Name = "Resultado do julgamento")]
        ResultadoDoJulgamento = 9,

        [Display(Name = "Reanálise")]
        Reanalise = 10,

        [Display(Name = "Devolvido para análise na GOP")]
        DevolvidoParaAnaliseNaGop = 11,

        [Display(Name = "Julgamento da CER")]
        JulgamentoDaCer = 12,

        [Display(Name = "Conferência da súmula assinada")]
        ConferenciaDaSumulaAssinada = 13,

        [Display(Name = "Devolvido para resultado do julgamento")]
        DevolvidoParaResultadoDoJulgamento = 14,

        [Display(Name = "Devolvido para resultado do julgamento pela CER")]
        DevolvidoParaResultadoDoJulgamentoPelaCer = 15,

        /// <summary>
        /// The withdrawal block uses the 100s as AcaoDoSeguroProagro does, but there 101 and 102
        /// name these two steps the other way round.
        /// </summary>
        [Display(Name = "Desistência")]
        Desistencia = 100,

        [Display(Name = "Desistência - devolvido da sede")]
        DesistenciaDevolvidoPelaSede = 101,

        [Display(Name = "Processo de desistência")]
        ProcessoDeDesistencia = 102,

        [Display(Name = "Aguardando assinatura do termo de desistência")]
        AguardandoAssinaturaDoTermoDeDesistencia = 103,

        [Display(Name = "Cancelamento no SICOR")]
        CancelamentoNoSicor = 104,

        [Display(Name = "Cancelado")]
        Cancelado = 105,

        [Display(Name = "Finalizado")]
        Finalizado = 200
    }
}
