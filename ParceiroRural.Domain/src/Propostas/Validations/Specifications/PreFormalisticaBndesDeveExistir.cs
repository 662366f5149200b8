/*
 * Satisfied when the proposal already has a PreFormalisticaBndes object; otherwise it reports that
 * the pré formalística was not started. PodeAcessarEnvioDeDocumentosDaFormalizacao registers it
 * right after PropostaDeveExistir.
 */
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PreFormalisticaBndesDeveExistir : ISpecification
    {
        private Proposta _proposta;

        public PreFormalisticaBndesDeveExistir(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            return _proposta.PreFormalisticaBndes != null;
        }

        public string ErrorMessage()
        {
            return "A pré formalística BNDES não foi iniciada";
        }
    }
}
