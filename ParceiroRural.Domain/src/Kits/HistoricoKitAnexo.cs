/*
 * Links one HistoricoKit version to an Anexo; Versionar builds these from the kit's KitAnexo rows.
 */
using ParceiroRural.Domain.Anexos;

namespace ParceiroRural.Domain.Kits
{
    public class HistoricoKitAnexo
    {
        public int Id { get; set; }
        public int IdHistoricoKit { get; set; }
        public int IdAnexo { get; set; }
        public virtual HistoricoKit HistoricoKit { get; set; }
        public virtual Anexo Anexo { get; set; }
    }
}
