/*
 * Compares whether the proposal has passed analysis against the expected value in _deve. This lets
 * one class check both "must have passed" (the default) and "must not have passed yet".
 */
using ParceiroRural.Domain.Helpers;
using IronBug.DomainValidation;


namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveTerPassadoPorAnalise : ISpecification
    {
        private Proposta _proposta;
        private readonly bool _deve;

        public PropostaDeveTerPassadoPorAnalise(Proposta proposta, bool deve = true)
        {
            _proposta = proposta;
            _deve = deve;

        }

        public bool IsSatisfiedBy()
        {
            // With deve false, a proposal that already passed analysis fails.
            return _proposta.PassouPorAnalise() == _deve;
        }

        public string ErrorMessage()
        {
            // The message is chosen by the same flag, so it describes the state that caused the
            // failure.
            if (!_deve)
            {
                return "Esta proposta já passou por análise";
            }
            return "Essa proposta ainda não passou por análise";
        }
    }
}
