/*
 * Assigns one TipoDeUsuario profile to a collaborator through IdColaborador.
 */
using ParceiroRural.Domain.Contas.Enums;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class ColaboradorPerfilViewModel
    {
        public int Id { get; set; }
        public int IdColaborador { get; set; }
        public TipoDeUsuario TipoUsuario { get; set; }
    }
}
