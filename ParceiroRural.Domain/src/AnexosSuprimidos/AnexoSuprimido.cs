/*
 * Entity that links one attachment to one user by IdAnexo and IdUsuario, with virtual navigation
 * properties to the Anexo and the Usuario.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.AnexosSuprimidos
{
    public class AnexoSuprimido
    {
        public int Id { get; set; }
        public int IdAnexo { get; set; }
        public int IdUsuario { get; set; }

        public virtual Anexo Anexo { get; set; }
        public virtual Usuario Usuario { get; set; }
    }
}
