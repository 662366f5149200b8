/*
 * Checks the proposal's checkout, and the constructor used decides how. Given a user, both the
 * test and the message refer to that user's checkout. Without one, the proposal being in checkout
 * with anyone is enough.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal class PropostaDeveTerCheckout : ISpecification
    {
        private readonly Proposta _proposta;
        /// <summary>
        /// Null when the single-argument constructor was used, and both methods branch on that.
        /// </summary>
        private readonly Usuario _usuario;

        public PropostaDeveTerCheckout(Proposta proposta)
        {
            _proposta = proposta;
        }

        public PropostaDeveTerCheckout(Proposta proposta, Usuario usuario)
        {
            _proposta = proposta;
            _usuario = usuario;
        }

        public bool IsSatisfiedBy()
        {
            if (_usuario != null)
            {
                // Only a checkout held by this user counts; a checkout held by someone else fails.
                return _proposta.EstaEmCheckoutCom(_usuario);
            }
            return _proposta.EstaEmCheckout();
        }

        public string ErrorMessage()
        {
            // The message follows the same branch as the test, so it says "your checkout" only
            // when a user was given.
            if (_usuario != null)
            {
                return "A proposta não está em seu checkout";
            }
            return "A proposta não está em checkout";
        }
    }
}
