/*
 * Proagro process states numbered 1 to 16 with no gaps, each with a lowercase Display label for
 * its readable text. For several members the label words the stage differently from the member
 * name, as with AnaliseGerenteTecnico, so search for both when tracing a status.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Proagros.Enums
{
    public enum StatusDoProagro
    {
        [Display(Name = "análise da ASTEC")]
        AnaliseTecnica = 1,

        [Display(Name = "análise solicitação")]
        AnaliseSolicitacao = 2,

        [Display(Name = "aguardando definição de períto")]
        AnaliseGerenteTecnico = 3,

        [Display(Name = "COP em andamento na sede")]
        AnaliseFinalSolicitacao = 4,

        [Display(Name = "laudo assinado")]
        LaudoAssinado = 5,

        [Display(Name = "conferência do laudo assinado")]
        ConferenciaLaudoAssinado = 6,

        [Display(Name = "em análise na GOP")]
        EnvioGerencia = 7,

        [Display(Name = "súmula")]
        Sumula = 8,

        [Display(Name = "súmula liberada")]
        SumulaLiberada = 9,

        [Display(Name = "reenvio da súmula")]
        ReenvioSumula = 10,

        [Display(Name = "finalizado")]
        Finalizado = 11,

        [Display(Name = "carta de defesa")]
        CartaDefesa = 12,

        [Display(Name = "análise da carta de defesa")]
        AnaliseCartaDefesa = 13,

        [Display(Name = "processo de desistência")]
        ProcessoDesistencia = 14,

        [Display(Name = "cancelado")]
        Cancelado = 15,

        /// <summary>
        /// C# allows the trailing comma after this last member, so new members can be appended
        /// without editing this line; the next free value is 17.
        /// </summary>
        [Display(Name = "análise de resultado da CER")]
        AnaliseResultadoDaCer = 16,
    }
}
