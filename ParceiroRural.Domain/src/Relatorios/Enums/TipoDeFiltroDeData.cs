/*
 * Chooses which date a report filter uses, the pending-marking date or the regularisation date;
 * the pending date is 0, the default.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Relatorios.Enums
{
    public enum TipoDeFiltroDeData
    {
        [Display(Name = "Data de pendência")]
        DataMarcadoComoPendencia = 0,

        [Display(Name = "Data de regularização")]
        DataRegularizado = 1
    }
}
