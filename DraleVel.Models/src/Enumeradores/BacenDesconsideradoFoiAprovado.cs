/*
 * Outcome for the Bacen amount left out: 1 is not analysed, 2 is yes and 3 is no, and 0 has no
 * named member.
 */
using System.ComponentModel;

namespace DraleVel.Enumeradores
{
    public enum BacenDesconsideradoFoiAprovado
    {
        [Description("Não analisado")]
        NaoAnalisado = 1,
        Sim,
        [Description("Não")]
        Nao
    }
}
