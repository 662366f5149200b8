/*
 * Insurance options for simplified renewal, Proagro 1 or Seguro 2, labelled through Description.
 */
using System.ComponentModel;

namespace ParceiroRural.Domain.Propostas.Enums
{
    public enum TipoDeSeguroDaRenovacaoSimplificada
    {
        [Description("Proagro")]
        Proagro = 1,

        [Description("Seguro")]
        Seguro = 2
    }
}
