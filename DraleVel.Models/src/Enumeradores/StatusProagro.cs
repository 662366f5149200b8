/*
 * Stages of a Proagro process, numbered 1 to 16 implicitly from AnaliseTecnica = 1, each with a
 * lowercase Description.
 */
using System.ComponentModel;

namespace DraleVel.Enumeradores
{
    public enum StatusProagro
    {
        [Description("análise da ASTEC")]
        AnaliseTecnica = 1,
        [Description("análise solicitação")]
        AnaliseSolicitacao,
        /// <summary>
        /// Some names differ from their descriptions: AnaliseGerenteTecnico (3) reads "aguardando
        /// definição de perito" and EnvioGerencia (7) reads "em análise na GOP".
        /// </summary>
        [Description("aguardando definição de perito")]
        AnaliseGerenteTecnico,
        [Description("COP em andamento na sede")]
        AnaliseFinalSolicitacao,
        [Description("laudo assinado")]
        LaudoAssinado,
        [Description("conferência do laudo assinado")]
        ConferenciaLaudoAssinado,
        [Description("em análise na GOP")]
        EnvioGerencia,
        [Description("súmula")]
        Sumula,
        [Description("súmula liberada")]
        SumulaLiberada,
        [Description("reenvio da súmula")]
        ReenvioSumula,
        [Description("finalizado")]
        Finalizado,
        [Description("carta de defesa")]
        CartaDefesa,
        [Description("análise da carta de defesa")]
        AnaliseCartaDefesa,
        [Description("processo de desistência")]
        ProcessoDesistencia,
        [Description("cancelado")]
        Cancelado,
        /// <summary>
        /// This is the last value, 16, placed after Cancelado (15). Adding members earlier in the
        /// list would renumber it.
        /// </summary>
        [Description("análise de resultado da CER")]
        AnaliseResultadoDaCer
    }
}
