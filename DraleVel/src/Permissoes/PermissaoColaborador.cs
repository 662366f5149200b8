/*
 * A profile attribute that passes any session user whose EColaborador flag is true.
 */
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Permissoes
{
    public class PermissaoColaborador : PermissaoPerfilUsuarioAttribute
    {
        public override bool RequisicaoValida(UsuarioSessao usuario)
        {
            return usuario.EColaborador;
        }
    }
}
