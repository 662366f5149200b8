/*
 * Links one revenda to one anexo. AnexosDevemSerValidos reads the anexos through these links.
 */
using ParceiroRural.Domain.Anexos;

namespace ParceiroRural.Domain.Revendas
{
    public class RevendaAnexo : IAnexoDoAssociado
    {
        public int Id { get; set; }
        public int IdRevenda { get; set; }
        public int IdAnexo { get; set; }

        public virtual Revenda Revenda { get; set; }
        public virtual Anexos.Anexo Anexo { get; set; }
    }
}
