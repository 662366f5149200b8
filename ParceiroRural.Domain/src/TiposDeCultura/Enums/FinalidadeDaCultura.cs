/*
 * Purpose of a crop, Agricola 0 (the default) or Pecuaria 1, with accented Display labels.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.TiposDeCultura.Enums
{
    public enum FinalidadeDaCultura
    {
        [Display(Name = "Agrícola")]
        Agricola = 0,

        [Display(Name = "Pecuária")]
        Pecuaria = 1
    }
}
