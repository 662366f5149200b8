/*
 * Passes when no checkout collaborator id is set. It reads the id directly instead of calling a
 * proposal status method.
 */
using ParceiroRural.Domain.Helpers;
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal class PropostaNaoDeveTerCheckout : ISpecification
    {
        private readonly Proposta _proposta;

        public PropostaNaoDeveTerCheckout(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            // Any id present, whoever it belongs to, fails the check.
            return !_proposta.IdColaboradorCheckout.HasValue;
        }

        public string ErrorMessage()
        {
            return $"A proposta está em checkout";
        }
    }
}
