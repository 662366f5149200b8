/*
 * Pecuaria is 1 and Agricola is 2 here; FinalidadeDaCultura also has Pecuaria at 1 but Agricola at
 * 0, so the Agricola values differ between the two enums.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural
{
    public enum GrupoDaCulturaDaCedulaDoProdutorRural
    {
        [Display(Name = "Pecuária")]
        Pecuaria = 1,

        [Display(Name = "Agrícola")]
        Agricola = 2
    }
}
