/*
 * Decides whether an MVC action may run for the session user by reading permission attributes from
 * the controller and from the action. Both levels must pass, and the controller is checked first.
 * Within a level, profile attributes succeed if any one passes, while every other permission
 * attribute must pass. The answer is worked out once per instance and cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web.Mvc;
using ParceiroRural.Domain.ViewModels;
using PrivatraUtil3;

namespace DraleVel.Permissoes
{
    public sealed class ValidadorPermissao
    {
        private readonly UsuarioSessao _usuario;
        private bool? _requisicaoPermitida;
        private readonly ActionDescriptor _action;
        private readonly ControllerDescriptor _controller;
        public ValidadorPermissao(UsuarioSessao usuario, ActionExecutingContext filterContext)
        {
            _usuario = usuario;
            _action = filterContext.ActionDescriptor;
            _controller = _action.ControllerDescriptor;
        }

        /// <summary>
        /// The check runs on the first read and its result is stored, so later reads reuse it
        /// without evaluating the attributes again.
        /// </summary>
        public bool RequisicaoPermitida => _requisicaoPermitida ?? (_requisicaoPermitida = ValidarRequisicao()).Value;

        private bool ValidarRequisicao()
        {
            return ControleValido()
                && AcaoValida();
        }

        private bool ControleValido()
        {
            // Controller attributes whose type the action also carries are dropped, so the
            // action's own attribute of that type decides instead.
            var atributos = Permissoes(_controller)
                .Where(a => !_action.HasAttribute(a.GetType(), true));

            return ValidarAtributos(atributos);
        }

        private bool AcaoValida()
        {
            var atributos = Permissoes(_action);
            return ValidarAtributos(atributos);
        }

        private bool ValidarAtributos(IEnumerable<Attribute> atributos)
        {
            atributos = atributos.ToArray();
            if (!atributos.Any())
                return true;

            var perfis = atributos.OfType<PermissaoPerfilUsuarioAttribute>().ToArray();
            // Example: with PermissaoTecnico and PermissaoRevendaAttribute, a user who is only
            // EVendedor passes here, because one match is enough.
            if (perfis.Any() && !perfis.Any(a => a.RequisicaoValida(_usuario)))
                return false;

            var restantes = atributos.Except(perfis).Cast<PermissaoAttribute>().ToArray();
            // Non-profile attributes such as PermissaoAdministradorAttribute must all hold, and an
            // empty set passes.
            return !restantes.Any() || restantes.All(a => a.RequisicaoValida(_usuario));
        }

        private static IEnumerable<PermissaoAttribute> Permissoes(ICustomAttributeProvider provider) => provider.Attributes<PermissaoAttribute>(true);
    }
}
