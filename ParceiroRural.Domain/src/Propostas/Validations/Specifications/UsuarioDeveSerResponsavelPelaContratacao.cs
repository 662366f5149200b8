/*
 * Grants contracting actions to users responsible for typing or for formalization, and to
 * administrators.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class UsuarioDeveSerResponsavelPelaContratacao : ISpecification
    {
        private readonly Usuario _usuario;

        public UsuarioDeveSerResponsavelPelaContratacao(Usuario usuario)
        {
            _usuario = usuario;
        }

        public bool IsSatisfiedBy()
        {
            // Any one of the three roles is enough, so typing staff can also contract.
            return _usuario.EhResponsavelPelaDigitacao() || _usuario.EhResponsavelPelaFormalizacao() || _usuario.EhAdministrador();
        }

        public string ErrorMessage()
        {
            return "Você não é responsável pela contratação";
        }
    }
}
