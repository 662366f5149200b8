/*
 * Passes when the proposal reports that it is awaiting registration of the operation. The status
 * test is delegated to the proposal's own method, and the error text is fixed.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveEstarAguardandoCadastroDaOperacao : ISpecification
    {
        private Proposta _proposta;

        public PropostaDeveEstarAguardandoCadastroDaOperacao(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            return _proposta.EstaAguardandoCadastroDaOperacao();
        }

        public string ErrorMessage()
        {
            return "A proposta não está aguardando cadastro da operação";
        }
    }
}
