/*
 * Categories of production-system attribute, numbered 1 to 7 in declaration order from
 * TipoDeAgropecuaria = 1. Only GraoSemente's Description differs in wording from its name.
 */
using System.ComponentModel;

namespace DraleVel.Enumeradores
{
    public enum TipoDeSistemaDeProducao
    {
        [Description("Tipo de agropecuária")]
        TipoDeAgropecuaria = 1,
        [Description("Tipo de integração")]
        TipoDeIntegracao,
        [Description("Grão/Semente")]
        GraoSemente,
        [Description("Tipo de irrigação")]
        TipoDeIrrigacao,
        [Description("Tipo de cultivo/exploração")]
        TipoDeCultivo,
        [Description("Fase/ciclo de produção")]
        FaseDeProducao,
        /// <summary>
        /// TipoDeClima is 7. A member appended after it would be 8 and would leave the earlier
        /// values unchanged.
        /// </summary>
        [Description("Tipo de clima")]
        TipoDeClima
    }
}
