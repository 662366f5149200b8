/*
 * Passes when the proposal reports that it is under technical analysis, delegating to the
 * proposal's own status method.
 */
using ParceiroRural.Domain.Helpers;
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveEstarEmAnaliseTecnica : ISpecification
    {
        private readonly Proposta _proposta;

        public PropostaDeveEstarEmAnaliseTecnica(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            return _proposta.EstaEmAnaliseTecnica();
        }

        public string ErrorMessage()
        {
            // The message includes the proposal Id, read when the message is built.
            return $"A proposta {_proposta.Id} não está em análise técnica";
        }
    }
}
