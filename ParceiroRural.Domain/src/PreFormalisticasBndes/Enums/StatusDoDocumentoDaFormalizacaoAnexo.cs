/*
 * Document states numbered 1 to 3, each with a Display label; the default value 0 matches none of
 * them.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.PreFormalisticasBndes.Enums;

public enum StatusDoDocumentoDaFormalizacaoAnexo
{
    [Display(Name = "Não analisado")]
    NaoAnalisado = 1,

    [Display(Name = "Aprovado")]
    Aprovado = 2,

    [Display(Name = "Rejeitado")]
    Rejeitado = 3
}
