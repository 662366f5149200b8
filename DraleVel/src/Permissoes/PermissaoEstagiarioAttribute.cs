/*
 * Runs the same Perfis check as PermissaoTipoUsuario, fixed to TipoDeUsuario.Estagiario.
 */
using ParceiroRural.Domain.Contas.Enums;

namespace DraleVel.Permissoes
{
    public sealed class PermissaoEstagiarioAttribute : PermissaoTipoUsuario
    {
        public PermissaoEstagiarioAttribute()
            : base(TipoDeUsuario.Estagiario)
        { }
    }
}
