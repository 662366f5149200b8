/*
 * Admits only users whose Perfis contain TipoDeUsuario.CriadorProposta, using the check inherited
 * from PermissaoTipoUsuario.
 */
using ParceiroRural.Domain.Contas.Enums;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Permissoes
{
    public sealed class PermissaoCriadorProposta : PermissaoTipoUsuario
    {
        public PermissaoCriadorProposta()
            : base(TipoDeUsuario.CriadorProposta)
        { }
    }
}
