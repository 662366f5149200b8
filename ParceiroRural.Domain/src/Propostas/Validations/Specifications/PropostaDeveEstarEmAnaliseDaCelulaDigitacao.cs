/*
 * Passes when the proposal reports that it is under analysis by the data-entry cell. The status
 * test is delegated to the proposal's own method, and the error message is fixed.
 */
using ParceiroRural.Domain.Helpers;
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveEstarEmAnaliseDaCelulaDigitacao : ISpecification
    {
        private readonly Proposta _proposta;

        public PropostaDeveEstarEmAnaliseDaCelulaDigitacao(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            return _proposta.EstaEmAnaliseCelulaDigitacao();
        }

        public string ErrorMessage()
        {
            return "Essa proposta não está em Análise pela célula de digitação";
        }
    }
}
