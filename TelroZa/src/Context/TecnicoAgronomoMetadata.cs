/*
 * Sets the display name of IdEmpresaDePericia with Display rather than DisplayName, in the same
 * way ColaboradorMetadata does.
 */
using System.ComponentModel.DataAnnotations;

namespace TelroZa.Context
{
    public sealed class TecnicoAgronomoMetadata
    {
        [Display(Name = "Empresa de Perícia")]
        public int IdEmpresaDePericia
        {
            get;
            set;
        }
    }
}
