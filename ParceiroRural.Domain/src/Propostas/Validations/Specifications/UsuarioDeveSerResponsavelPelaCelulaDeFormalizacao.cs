/*
 * Passes when UsuarioHelper reports the user as responsible for formalization or as an
 * administrator, so an administrator passes without being responsible for the cell; the failure
 * message is fixed text.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class UsuarioDeveSerResponsavelPelaCelulaDeFormalizacao : ISpecification
    {
        private readonly Usuario _usuario;

        public UsuarioDeveSerResponsavelPelaCelulaDeFormalizacao(Usuario usuario)
        {
            _usuario = usuario;
        }

        public bool IsSatisfiedBy()
        {
            return UsuarioHelper.EhResponsavelPelaFormalizacao(_usuario) || UsuarioHelper.EhAdministrador(_usuario);
        }

        public string ErrorMessage()
        {
            return "Você não é responsável pela célula de formalização";
        }
    }
}
