/*
 * Breeding-regime options for the note, numbered 1 to 3, with SemiIntensivo first.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.CedulasDeProdutorRural
{
    public enum RegimeDeCriacaoDaCedulaDoProdutorRural
    {
        [Display(Name = "Semi-intensivo")]
        SemiIntensivo = 1,
        Extensivo = 2,
        Intensivo = 3
    }
}
