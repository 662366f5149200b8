/*
 * Passes when the proposal reports that it is awaiting dispatch for credit analysis. The status
 * test is delegated to the proposal's own method, and the message is fixed text.
 */
using ParceiroRural.Domain.Helpers;
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveEstarAguardandoEnvioParaAnaliseDeCredito : ISpecification
    {
        private Proposta _proposta;

        public PropostaDeveEstarAguardandoEnvioParaAnaliseDeCredito(Proposta proposta)
        {
            _proposta = proposta;

        }

        public bool IsSatisfiedBy()
        {
            return _proposta.EstaAguardandoEnvioParaAnaliseDeCredito();
        }

        public string ErrorMessage()
        {
            return "A proposta não está aguardando envio para análise de crédito";
        }
    }
}
