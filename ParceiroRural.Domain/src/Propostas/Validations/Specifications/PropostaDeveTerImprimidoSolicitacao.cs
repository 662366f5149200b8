/*
 * Passes only once the proposal is flagged as having printed its credit request/authorization
 * document.
 */
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveTerImprimidoSolicitacao : ISpecification
    {
        private readonly Proposta _proposta;

        public PropostaDeveTerImprimidoSolicitacao(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            // Reads the stored flag as is; nothing here sets it.
            return _proposta.ImprimiuSolicitacao;
        }

        public string ErrorMessage()
        {
            return "Você ainda não imprimiu a solicitação de financiamento de crédito rural / autorização dessa proposta";
        }
    }
}
