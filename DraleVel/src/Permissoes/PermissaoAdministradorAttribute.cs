/*
 * Admits a request when EColaborador and Administrador are both true on the session user, or in
 * every case when constructed with obrigatorio false.
 */
using System;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Permissoes
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class PermissaoAdministradorAttribute : PermissaoAttribute
    {
        private readonly bool _obrigatorio;

        public PermissaoAdministradorAttribute(bool obrigatorio = true)
        {
            _obrigatorio = obrigatorio;
        }

        public override bool RequisicaoValida(UsuarioSessao usuario)
        {
            // && binds tighter than ||, so this reads (EColaborador && Administrador) ||
            // !_obrigatorio.
            return usuario.EColaborador && usuario.Administrador || !_obrigatorio;
        }
    }
}
