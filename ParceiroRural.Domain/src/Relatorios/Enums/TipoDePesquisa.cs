/*
 * Report scope by regularisation: not regularised, regularised, or all; NaoRegularizados is 0, so
 * it is the default.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Relatorios.Enums
{
    public enum TipoDePesquisa
    {
        [Display(Name = "Não regularizados")]
        NaoRegularizados = 0,

        [Display(Name = "Regularizados")]
        Regularizados = 1,

        [Display(Name = "Todos")]
        Todos = 2
    }
}
