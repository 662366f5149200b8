/*
 * Passes only when the proposal's status is exactly ConferenciaDoDossieDigital; the failure
 * message identifies the proposal by its Id, which needs a non-null proposal.
 */
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveEstarEmConferenciaDoDossieDigital : ISpecification
    {
        private readonly Proposta _proposta;

        public PropostaDeveEstarEmConferenciaDoDossieDigital(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            return _proposta.Status == Enums.StatusDaProposta.ConferenciaDoDossieDigital;
        }

        public string ErrorMessage()
        {
            return $"A proposta { _proposta.Id } não está aguardando conferência do dossiê digital";
        }
    }
}
