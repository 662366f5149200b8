/*
 * Insurance eligibility: 1 is not analysed, 2 is no and 3 is yes, the reverse of
 * BacenDesconsideradoFoiAprovado's order.
 */
using System.ComponentModel;

namespace DraleVel.Enumeradores
{
    public enum PassivelDeSeguro
    {
        [Description("Não analisado")]
        NaoAnalisado = 1,
        [Description("Não")]
        Nao,
        Sim
    }
}
