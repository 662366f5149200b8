/*
 * Links the current Kit to an Anexo as an IAnexoDoAssociado; Versionar deletes these once copied.
 */
using ParceiroRural.Domain.Anexos;

namespace ParceiroRural.Domain.Kits
{
    public class KitAnexo : IAnexoDoAssociado
    {
        public int Id { get; set; }
        public int IdKit { get; set; }
        public int IdAnexo { get; set; }
        public virtual Kit Kit { get; set; }
        public virtual Anexo Anexo { get; set; }
    }
}
