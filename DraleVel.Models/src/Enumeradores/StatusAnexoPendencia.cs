/*
 * Pending-attachment state: 1 is no attachment, 2 is not analysed and 3 is finished. Finalizado
 * has no Description.
 */
using System.ComponentModel;

namespace DraleVel.Enumeradores
{
    public enum StatusAnexoPendencia
    {
        [Description("Sem anexo")]
        SemAnexo = 1,
        [Description("Não analisado")]
        NaoAnalisado,
        Finalizado,
    }
}
