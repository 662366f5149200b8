/*
 * Passes when the proposal reports that it is under Sureg analysis, delegating to the proposal's
 * own status method.
 */
using ParceiroRural.Domain.Helpers;
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveEstarEmAnaliseSureg : ISpecification
    {
        private readonly Proposta _proposta;

        public PropostaDeveEstarEmAnaliseSureg(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            return _proposta.EstaEmAnaliseSureg();
        }

        public string ErrorMessage()
        {
            // The message names the proposal by its Id, so it reads the proposal again when
            // called.
            return $"A proposta {_proposta.Id} não está em análise da sede";
        }
    }
}
