/*
 * Passes when the proposal reports that it is awaiting a registration update. The status test is
 * delegated to the proposal's own method, and the message is fixed text.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveEstarAguardandoAtualizacaoCadastro : ISpecification
    {
        private Proposta _proposta;

        public PropostaDeveEstarAguardandoAtualizacaoCadastro(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            return _proposta.EstaAguardandoAtualizacaoCadastro();
        }

        public string ErrorMessage()
        {
            return "A proposta não está aguardando atualização de cadastro";
        }
    }
}
