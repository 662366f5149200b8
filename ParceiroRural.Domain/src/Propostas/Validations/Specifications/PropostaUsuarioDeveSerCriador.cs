/*
 * Requires that the given user created the proposal. The ownership test is delegated to
 * Proposta.FoiCriadaPor.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaUsuarioDeveSerCriador : ISpecification
    {
        private readonly Proposta _proposta;
        private readonly Usuario _usuario;

        public PropostaUsuarioDeveSerCriador(Proposta proposta, Usuario usuario)
        {
            _proposta = proposta;
            _usuario = usuario;
        }

        public bool IsSatisfiedBy()
        {
            // The result depends entirely on how FoiCriadaPor compares the user.
            return _proposta.FoiCriadaPor(_usuario);            
        }

        public string ErrorMessage()
        {
            return "Você não é o criador dessa proposta.";
        }
    }
}
