/*
 * Grants access to the typing cell to users responsible for typing and to administrators.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class UsuarioDeveSerResponsavelPelaCelulaDeDigitacao : ISpecification
    {
        private readonly Usuario _usuario;

        public UsuarioDeveSerResponsavelPelaCelulaDeDigitacao(Usuario usuario)
        {
            _usuario = usuario;
        }

        public bool IsSatisfiedBy()
        {
            // The administrator check is an alternative, so admins pass without holding the typing
            // role.
            return _usuario.EhResponsavelPelaDigitacao() || _usuario.EhAdministrador();
        }

        public string ErrorMessage()
        {
            return "Você não é responsável pela célula de digitação";
        }
    }
}
