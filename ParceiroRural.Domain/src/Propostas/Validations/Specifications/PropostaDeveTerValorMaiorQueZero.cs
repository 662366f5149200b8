/*
 * Passes only when the proposal value is strictly positive, so zero and negatives fail. The
 * message is fixed text.
 */
using ParceiroRural.Domain.Helpers;
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveTerValorMaiorQueZero : ISpecification
    {
        private Proposta _proposta;

        public PropostaDeveTerValorMaiorQueZero(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            return _proposta.Valor > 0;
        }

        public string ErrorMessage()
        {
            return "A proposta deve ter um valor maior que zero.";
        }
    }
}
