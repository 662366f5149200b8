using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.AnalisesSureg.Enums
{
    /// <summary>
    /// Areas that can be evaluated; values start at 1.
    /// </summary>
    public enum Area
    {

        [Display(Name = "Todos")]
        Todos = 0,

        [Display(Name = "Agência")]
        Agencia = 1,

        [Display(Name = "Técnico")]
        Tecnico = 2,
    }
}
