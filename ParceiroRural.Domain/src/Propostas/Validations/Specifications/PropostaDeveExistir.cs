/*
 * Fails only for a null proposal, with a fixed message that needs no proposal data.
 */
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveExistir : ISpecification
    {
        private readonly Proposta _proposta;

        public PropostaDeveExistir(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            return _proposta != null;
        }

        public string ErrorMessage()
        {
            return "A proposta deve existir";
        }
    }
}
