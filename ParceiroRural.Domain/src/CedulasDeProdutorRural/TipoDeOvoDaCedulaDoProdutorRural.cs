/*
 * Egg types for the note: fertile or commercial, numbered 1 and 2.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.CedulasDeProdutorRural
{
    public enum TipoDeOvoDaCedulaDoProdutorRural
    {
        [Display(Name = "Férteis")]
        Ferteis = 1,
        Comerciais = 2
    }
}
