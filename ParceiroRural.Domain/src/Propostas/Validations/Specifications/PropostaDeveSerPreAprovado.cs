/*
 * Passes when the proposal reports that it was approved in the pre-approval step, delegating the
 * test to its own method.
 */
using ParceiroRural.Domain.Helpers;
using IronBug.DomainValidation;


namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal class PropostaDeveSerPreAprovado : ISpecification
    {
        private readonly Proposta _proposta;

        public PropostaDeveSerPreAprovado(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            // The result depends only on the proposal's EhPreAprovado method.
            return _proposta.EhPreAprovado();
        }

        public string ErrorMessage()
        {
            return "A proposta não teve aprovação no Pré Aprovado.";
        }
    }
}
