/*
 * Passes when UsuarioHelper.EhColaborador accepts the user; that helper alone decides what makes a
 * user a colaborador, and the failure message is fixed text.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class UsuarioDeveSerColaboradorParaAcessar : ISpecification
    {
        private readonly Usuario _usuario;

        public UsuarioDeveSerColaboradorParaAcessar(Usuario usuario)
        {
            _usuario = usuario;
        }

        public bool IsSatisfiedBy()
        {
            return UsuarioHelper.EhColaborador(_usuario);
        }

        public string ErrorMessage()
        {
            return "O usuário deve ser colaborador";
        }
    }
}
