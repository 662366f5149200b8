/*
 * Approval state of a discarded Bacen record; Default = 0 is what an unset field of this enum
 * holds, apart from the three real answers.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.CapacidadesDePagamento.Enums
{
    public enum BacenDesconsideradoFoiAprovado
    {
        Default = 0,
        [Display(Name = "Não analisado")]
        NaoAnalisado = 1,
        Sim = 2,
        [Display(Name = "Não")]
        Nao = 3
    }
}
