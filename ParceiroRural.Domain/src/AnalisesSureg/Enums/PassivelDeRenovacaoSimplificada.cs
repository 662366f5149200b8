/*
 * Values start at 1, so the default 0 matches no member. Sim has neither a Display nor a
 * Description attribute.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.AnalisesSureg.Enums
{
    public enum PassivelDeRenovacaoSimplificada
    {
        [Display(Name = "Não analisado")]
        [Description("Não analisado")]
        NaoAnalisado = 1,

        [Display(Name = "Não")]
        [Description("Não")]
        Nao = 2,

        Sim = 3
    }

}
