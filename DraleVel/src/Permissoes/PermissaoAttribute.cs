/*
 * Base for every permission attribute. Each subclass decides from the session user whether a
 * request may proceed.
 */
using System;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Permissoes
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public abstract class PermissaoAttribute : Attribute
    {
        public abstract bool RequisicaoValida(UsuarioSessao usuario);
    }
}
