/*
 * A profile attribute that passes users whose ETecnico flag is set, grouped with the other profile
 * checks.
 */
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Permissoes
{
    public sealed class PermissaoTecnico : PermissaoPerfilUsuarioAttribute
    {
        public override bool RequisicaoValida(UsuarioSessao usuario)
        {
            return usuario.ETecnico;
        }
    }
}
