/*
 * Passes when the proposal reports that it is being edited, delegating to its own status method.
 */
using ParceiroRural.Domain.Helpers;
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveEstarEmEdicao : ISpecification
    {
        private readonly Proposta _proposta;

        public PropostaDeveEstarEmEdicao(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            return _proposta.EstaEmEdicao();
        }

        public string ErrorMessage()
        {
            // The message includes the proposal Id, read at the time of the call.
            return $"A proposta {_proposta.Id} não está em edição";
        }
    }
}
