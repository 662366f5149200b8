/*
 * Review states of a released-resource attachment, numbered 1 to 4; NaoAnalisado and NaoAplicavel
 * carry accented Display labels, while Analisado and Rejeitado have none.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.RecursosLiberados.Enums
{
    public enum StatusDoAnexoDoRecursoLiberado
    {
        [Display(Name = "Não analisado")]
        NaoAnalisado = 1,

        Analisado = 2,

        Rejeitado = 3,

        [Display(Name = "Não aplicável")]
        NaoAplicavel = 4
    }
}
