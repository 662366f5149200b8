/*
 * Technology levels low, medium and high, valued 0 to 2; Baixa is the default.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.TecnologiaDoTipoDeCulturas
{
    public enum Tecnologia
    {
        Baixa = 0,

        [Display(Name = "Média")]
        Media = 1,

        Alta = 2
    }
}
