/*
 * Review outcomes for an attachment, numbered 1 to 8 implicitly. Aprovado (2), Reprovado (3) and
 * Devolvido (5) have no Description attribute.
 */
using System.ComponentModel;

namespace DraleVel.Enumeradores
{
    public enum StatusAnexo
    {
        [Description("Não analisado")]
        NaoAnalisado = 1,
        Aprovado,
        Reprovado,
        [Description("Alçada")]
        Alcada,
        Devolvido,
        [Description("Pendência")]
        Pendencia,
        [Description("Desatualizado ou divergente com a digitação")]
        DesatualizadoOuDivergenteComDigitacao,
        [Description("Divergente")]
        Divergente
    }
}
