/*
 * Purpose of the resource: Custeio is 1, Investimento 2, Comercializacao 3 and Outros 4.
 */
using System.ComponentModel;

namespace DraleVel.Enumeradores
{
    public enum TipoDeRecurso
    {
        Custeio = 1,
        Investimento,
        [Description("Comercialização")]
        Comercializacao,
        Outros
    }
}
