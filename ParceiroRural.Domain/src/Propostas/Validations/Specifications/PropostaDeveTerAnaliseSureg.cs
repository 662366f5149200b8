/*
 * Passes when the proposal reports that it already has a Sureg analysis. The fixed message asks
 * the user to save their analysis.
 */
using ParceiroRural.Domain.Helpers;
using IronBug.DomainValidation;


namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveTerAnaliseSureg : ISpecification
    {
        private Proposta _proposta;

        public PropostaDeveTerAnaliseSureg(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            // The result depends only on the proposal's PossuiAnaliseSureg method.
            return _proposta.PossuiAnaliseSureg();
        }

        public string ErrorMessage()
        {
            return "Você ainda não salvou sua análise";
        }
    }
}
