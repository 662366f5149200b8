/*
 * Labels the guarantee type identifier property as Garantia for display.
 */
using System.ComponentModel;

namespace TelroZa.Context
{
    public sealed class GarantiaMetadata
    {
        [DisplayName("Garantia")]
        public string IdTipoGarantia { get; set; }
    }
}
