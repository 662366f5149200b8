/*
 * Rate kinds, pre-fixed or post-fixed; PreFixada is 0, so it is the enum's default value.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Propostas.Enums
{
    public enum TipoDeTaxa
    {
        [Display(Name = "Pré-fixada")]
        PreFixada = 0,

        [Display(Name = "Pós-fixada")]
        PosFixada = 1
    }
}
