/*
 * Compares whether the proposal has any resellers with the expected value _deve. The default
 * requires at least one, and false requires none.
 */
using IronBug.DomainValidation;
using System.Linq;


namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveTerRevendas : ISpecification
    {
        private Proposta _proposta;
        private bool _deve;

        public PropostaDeveTerRevendas(Proposta proposta, bool deve = true)
        {
            _proposta = proposta;
            _deve = deve;
        }

        public bool IsSatisfiedBy()
        {
            // An empty reseller collection gives false, so it passes only when _deve is false.
            return _proposta.Revendas.Any() == _deve;
        }

        public string ErrorMessage()
        {
            // The message follows the flag, stating the expectation that was not met.
            if (!_deve)
            {
                return "A proposta não deve ter revendas";
            }

            return "A proposta deve ter revendas";
        }
    }
}
