/*
 * Guarantee kinds for simplified renewal, 1 and 2, labelled through the Description attribute.
 */
using System.ComponentModel;

namespace ParceiroRural.Domain.Propostas.Enums
{
    public enum TipoDeGarantiaDaRenovacaoSimplificada
    {
        [Description("Hipoteca")]
        Hipoteca = 1,

        [Description("Alienação")]
        Alienacao = 2
    }
}
