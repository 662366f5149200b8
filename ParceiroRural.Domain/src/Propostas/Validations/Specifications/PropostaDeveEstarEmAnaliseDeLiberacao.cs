/*
 * Passes only when the proposal's status is exactly AnaliseDeLiberacao; the failure message
 * identifies the proposal by its Id, which needs a non-null proposal.
 */
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveEstarEmAnaliseDeLiberacao : ISpecification
    {
        private readonly Proposta _proposta;

        public PropostaDeveEstarEmAnaliseDeLiberacao(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            return _proposta.Status == Enums.StatusDaProposta.AnaliseDeLiberacao;
        }

        public string ErrorMessage()
        {
            return $"A proposta { _proposta.Id } não está aguardando análise de liberação";
        }
    }
}
