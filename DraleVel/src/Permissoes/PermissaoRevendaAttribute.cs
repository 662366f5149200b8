/*
 * A profile attribute that passes users whose EVendedor flag is set, and it joins the
 * any-of-profiles check.
 */
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Permissoes
{
    public sealed class PermissaoRevendaAttribute : PermissaoPerfilUsuarioAttribute
    {
        public override bool RequisicaoValida(UsuarioSessao usuario)
        {
            return usuario.EVendedor;
        }
    }
}
