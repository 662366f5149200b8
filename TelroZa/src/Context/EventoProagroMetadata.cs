/*
 * Supplies the display label for a Proagro event's description property.
 */
using System.ComponentModel;

namespace TelroZa.Context
{
    public sealed class EventoProagroMetadata
    {
        [DisplayName("Descrição")]
        public string Descricao { get; set; }
    }
}
