/*
 * Passes only while the proposal's status is exactly AguardandoEnvioDoChecklist; both methods read
 * the proposal, so it must not be null.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Propostas.Enums;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveEstarAguardandoEnvioDoChecklist : ISpecification
    {
        private readonly Proposta _proposta;

        public PropostaDeveEstarAguardandoEnvioDoChecklist(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            return _proposta.Status == StatusDaProposta.AguardandoEnvioDoChecklist;
        }

        public string ErrorMessage()
        {
            return $"A proposta { _proposta.Id } não está aguardando envio do checklist pós";
        }
    }
}
