/*
 * Links a Colaborador to one TipoDeUsuario; a collaborator holds several through
 * Colaborador.Perfis.
 */
using ParceiroRural.Domain.Contas.Enums;

namespace ParceiroRural.Domain.Contas
{
    public class ColaboradorPerfil
    {
        public int Id { get; set; }
        public int IdColaborador { get; set; }
        public TipoDeUsuario TipoUsuario { get; set; }

        public virtual Colaborador Colaborador { get; set; }
    }
}
