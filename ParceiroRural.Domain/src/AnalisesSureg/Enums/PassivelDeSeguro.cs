/*
 * Unlike PassivelDeRenovacaoSimplificada, this defines Nenhum = 0, so the default value is a named
 * member.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.AnalisesSureg.Enums
{
    public enum PassivelDeSeguro
    {
        Nenhum = 0,
        [Display(Name = "Não analisado")]
        NaoAnalisado = 1,
        
        [Display(Name = "Não")]
        Nao = 2,
        
        Sim = 3
    }
}
