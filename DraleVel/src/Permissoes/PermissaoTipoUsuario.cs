/*
 * Checks a user against the numeric profile codes held on the session, not against a flag.
 */
using System.Linq;
using ParceiroRural.Domain.Contas.Enums;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Permissoes
{
    public abstract class PermissaoTipoUsuario : PermissaoColaborador
    {
        private readonly TipoDeUsuario _tipoUsuario;

        protected PermissaoTipoUsuario(TipoDeUsuario tipoUsuario)
        {
            _tipoUsuario = tipoUsuario;
        }

        public override bool RequisicaoValida(UsuarioSessao usuario)
        {
            // Matches the enum's integer value against Perfis. The inherited EColaborador check is
            // not called, so only the profile list decides.
            return usuario.Perfis.Any(q => q == (int)_tipoUsuario);
        }
    }
}
